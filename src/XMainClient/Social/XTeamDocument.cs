using UILib;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	// The player's team, and the expedition (dungeon) it is matching for.
	public class XTeamDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XTeamDocument");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public bool bInTeam { get; set; }

		public int ExpID { get; private set; }

		public bool bMatching { get; private set; }

		// Chooses the expedition and starts matching a team for it.
		public void SetAndMatch(int expID)
		{
			ExpID = expID;
			bMatching = true;
		}

		// A single-player battle can't start from a team: true when the player must leave his team
		// first (he is told so and the battle's button does nothing), false when he may go.
		public static bool GoSingleBattleBeforeNeed(ButtonClickEventHandler handler, IXUIButton btn)
		{
			XTeamDocument doc = XDocuments.GetSpecificDocument<XTeamDocument>(uuID);
			if (doc == null || !doc.bInTeam)
			{
				return false;
			}
			XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("TEAM_LEAVE_BEFORE_SINGLE_BATTLE"), "fece00");
			return true;
		}
	}
}
