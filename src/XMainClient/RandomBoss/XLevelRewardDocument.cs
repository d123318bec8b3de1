using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	// The result of the level the player last finished, as the server gave it: in a random boss's
	// scene, the guild boss's or the rare boss's result, which the level reward views show.
	// The server's result fills it as the scene ends; the dialog goes with the scene.
	public class XLevelRewardDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XLevelRewardDocument");

		public RandomBossSceneResult GuildRandBossResult = new RandomBossSceneResult();

		public RandomBossSceneResult RareRandBossResult = new RandomBossSceneResult();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public void OnRandomBossResult(RandomBossSceneResult result)
		{
			bool guild = XDocuments.GetSpecificDocument<XWorldBossDocument>(XWorldBossDocument.uuID).IsGuildBossScene();
			if (guild)
			{
				GuildRandBossResult = result;
			}
			else
			{
				RareRandBossResult = result;
			}
			DlgBase<XLevelRewardView, XLevelRewardBehaviour>.singleton.ShowRandomBossResult(guild);
		}

		public override void OnLeaveScene()
		{
			DlgBase<XLevelRewardView, XLevelRewardBehaviour>.singleton.SetVisible(false, true);
		}
	}
}
