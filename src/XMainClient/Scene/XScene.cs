using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	// The scene the client is in: its ID and kind from the scene table, and the camera.
	public partial class XScene : XSingleton<XScene>
	{
		private XCamera _camera;

		public uint SceneID { get; private set; }

		public SceneType SceneType { get; private set; }

		public SceneMonsterPetType SceneMonsterPetType { get; private set; }

		// Watching the scene rather than playing in it.
		public bool bSpectator { get; private set; }

		public bool IsPVPScene
		{
			get
			{
				return SceneType == SceneType.SCENE_PK;
			}
		}

		public XCamera GameCamera
		{
			get
			{
				if (_camera == null)
				{
					_camera = new XCamera();
					_camera.Initilize(0);
				}
				return _camera;
			}
		}

		// The server sent the client into the scene: the documents leave the one before and
		// take the new one; the player's monster pet follows where pets run on the client; the main
		// HUD shows in a hall, the battle HUD in a battle (anew each scene).
		public void SceneEnterTo(uint sceneID, bool spectator = false)
		{
			if (SceneID != 0u)
			{
				XDocuments.LeaveScene();
				XSingleton<UIManager>.singleton.OnLeaveScene();
				XSingleton<XEntityMgr>.singleton.LeaveScene();
			}
			SceneTable.RowData data = XSingleton<XSceneMgr>.singleton.GetSceneData(sceneID);
			SceneID = sceneID;
			SceneType = data != null ? (SceneType)data.type : (SceneType)0;
			SceneMonsterPetType = data != null ? (SceneMonsterPetType)data.MonsterPetType : SceneMonsterPetType.None;
			bSpectator = spectator;
			XSingleton<XGame>.singleton.SyncMode = data != null && data.SyncMode;
			XSingleton<XGame>.singleton.CurrentStage.Stage = (SceneType == SceneType.SCENE_HALL || SceneType == SceneType.SCENE_GUILD_HALL) ? EXStage.Hall : EXStage.World;
			if (SceneMonsterPetType == SceneMonsterPetType.ClientModeNoSkill || SceneMonsterPetType == SceneMonsterPetType.ClientModeWithSkill)
			{
				XSingleton<XEntityMgr>.singleton.CreateClientMonsterForPlayer();
			}
			bool hall = XSingleton<XGame>.singleton.CurrentStage.Stage == EXStage.Hall;
			DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.SetVisible(hall, true);
			XDocuments.EnterSceneFinally();
			DlgBase<BattleMain, BattleMainBehaviour>.singleton.SetVisible(false, true);
			DlgBase<BattleMain, BattleMainBehaviour>.singleton.SetVisible(!hall, true);
			XSingleton<XUICacheMgr>.singleton.OnEnterScene();
		}
	}
}
