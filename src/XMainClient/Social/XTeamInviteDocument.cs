/*
 * Holds the server's invite-list reply as three lists of XTeamInviteData, one per tab.
 * OnGetInviteList rebuilds every list from the reply, then asks the random-boss invite view to
 * redraw if that view is set and showing.
 */
using System.Collections.Generic;
using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	// One role the player may invite to his team.
	public class XTeamInviteData
	{
		public ulong uid;
		public string name = string.Empty;
		public uint level;
		public uint profession;
		public uint ppt;
		public uint vip;
		public bool isOnline;
		/// <summary>
		/// Not taken from the reply, so it starts false for every rebuilt entry.
		/// </summary>
		public bool bSent;

		public XTeamInviteData(TeamInvRoleInfo info)
		{
			uid = info.userID;
			name = info.name;
			level = info.level;
			profession = info.profession;
			ppt = info.ppt;
			vip = info.vip;
			isOnline = info.isOnline;
		}
	}

	// The roles the player may invite to his team, per tab: 0 recommended, 1 friends, 2 guild mates.
	public class XTeamInviteDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XTeamInviteDocument");

		public List<XTeamInviteData>[] InviteLists = new List<XTeamInviteData>[]
		{
			new List<XTeamInviteData>(),
			new List<XTeamInviteData>(),
			new List<XTeamInviteData>()
		};

		internal RandomBossTeamInviteView RandBossInviteView;

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public void OnGetInviteList(TeamInviteListReqRes oRes)
		{
			Fill(InviteLists[0], oRes.recommend);
			Fill(InviteLists[1], oRes.friends);
			Fill(InviteLists[2], oRes.guild);
			// A null or hidden view is skipped; the lists are still updated.
			if (RandBossInviteView != null && RandBossInviteView.IsVisible())
			{
				RandBossInviteView.LocalServerRefresh();
			}
		}

		private static void Fill(List<XTeamInviteData> list, List<TeamInvRoleInfo> roles)
		{
			// Clears first, so each reply replaces the tab's entries instead of adding to them.
			list.Clear();
			for (int i = 0; i < roles.Count; i++)
			{
				list.Add(new XTeamInviteData(roles[i]));
			}
		}
	}
}
