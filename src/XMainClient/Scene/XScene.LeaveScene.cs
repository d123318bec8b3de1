using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	public partial class XScene
	{
		// Asks the server to take the player back to the hall.
		public void ReqLeaveScene()
		{
			PtcC2G_EnterSceneReq ptc = new PtcC2G_EnterSceneReq();
			ptc.Data.sceneID = XSingleton<XSceneMgr>.singleton.GetSceneIDByType(SceneType.SCENE_HALL);
			XSingleton<XClientNetwork>.singleton.Send(ptc);
		}
	}
}
