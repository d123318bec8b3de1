/*
 * Drives the random boss screens end to end through GameHost: Player boots the client and sets up
 * a level 40 player in the hall, and the Serve helpers register handlers on GameHost.Server that
 * answer an RPC type with canned data and log what was asked. Tests then click HUD buttons and
 * dialog elements, advance frames so replies and timers are processed, and assert on UI text,
 * visibility and the requests or protocols the client sent. Handlers must be registered before the
 * step that sends their request, such as opening the view or entering a scene. The document and
 * dialogs are singletons shared across tests, so each test ends with CloseAll, which returns to
 * the hall, hides the three dialogs and removes the boss and state handlers; rank and invite-list
 * handlers stay registered until another Handle call for the same type.
 */
using System;
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
using Xunit;
using static XMainClient.Tests.GameHost;

namespace XMainClient.Tests
{
	public class RandomBossTests
	{
		/// <summary>
		/// RPC and protocol ids come from fresh message instances, so handlers are keyed to the
		/// same type numbers the client sends with.
		/// </summary>
		private static readonly uint BossRpc = new RpcC2M_RandomBossRequest().GetRpcType();

		private static readonly uint GuildBossRpc = new RpcC2M_RandomGuildBossReq().GetRpcType();

		private static readonly uint StateRpc = new RpcC2M_GetWorldBossStateNew().GetRpcType();

		private static readonly uint RankRpc = new RpcC2M_ClientQueryRankListNtf().GetRpcType();

		private static readonly uint InviteListRpc = new RpcC2M_TeamInviteListReqNew().GetRpcType();

		private static readonly uint EnterScene = new PtcC2G_EnterSceneReq().GetProtoType();

		/// <summary>
		/// The player's role id; rank entries and team members with this id are the player's own.
		/// </summary>
		private const ulong Me = 700001UL;

		private const uint Hall = 1u;

		// the world boss's scenes (its three monsters), the rare bosses' and the guild's (SceneList)
		private const uint WorldScene2 = 13502u;

		private const uint RareScene1 = 13511u;

		private const uint RareScene2 = 13512u;

		private const uint RareScene3 = 13513u;

		/// <summary>
		/// GuildScene1 + 1 serves as a second guild boss scene in the tests.
		/// </summary>
		private const uint GuildScene1 = 13521u;

		/// <summary>
		/// Looked up on each access rather than cached, so every use sees the document currently
		/// registered.
		/// </summary>
		private static XRandomBossDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
			}
		}

		private static RandomBossView View
		{
			get
			{
				return DlgBase<RandomBossView, RandomBossBehaviour>.singleton;
			}
		}

		private static RandomBossTeamInviteView InviteView
		{
			get
			{
				return DlgBase<RandomBossTeamInviteView, RandomBossTeamInviteBehaviour>.singleton;
			}
		}

		private static RandomBossTeamInvitedListView InvitedView
		{
			get
			{
				return DlgBase<RandomBossTeamInvitedListView, RandomBossTeamInvitedListBehaviour>.singleton;
			}
		}

		// The random boss service: the bosses, the player's team, the teams of the battle and the
		// invitations it answers with, or the error it refuses with.
		private class BossServer
		{
			/// <summary>
			/// Answered to FetchInfo when the request's isguildboss is false.
			/// </summary>
			public readonly List<RandomBossInfo> Rare = new List<RandomBossInfo>();

			/// <summary>
			/// Answered to FetchInfo when isguildboss is true.
			/// </summary>
			public readonly List<RandomBossInfo> Guild = new List<RandomBossInfo>();

			/// <summary>
			/// Answered to TeamFetchTeamList, the teams the player may apply to.
			/// </summary>
			public readonly List<RandombossTeamInfo> Teams = new List<RandombossTeamInfo>();

			public readonly List<RandombossInviteInfo> Invites = new List<RandombossInviteInfo>();

			/// <summary>
			/// Answered to TeamFetchSelfTeam; left null, the reply carries no team.
			/// </summary>
			public RandombossTeamInfo Self;

			/// <summary>
			/// Copied into every reply whatever the request type, so setting it makes all later
			/// answers refusals.
			/// </summary>
			public ErrorCode Error = ErrorCode.ERR_SUCCESS;

			/// <summary>
			/// Every request argument in arrival order, including types the handler answers with an
			/// error code only.
			/// </summary>
			public readonly List<RandomBossRequestArg> Requests = new List<RandomBossRequestArg>();

			/// <summary>
			/// Returns null when no request of that type has arrived, which the deny test checks
			/// with NotNull.
			/// </summary>
			public RandomBossRequestArg Last(RandomBossReqType type)
			{
				return Requests.FindLast(r => r.request == type);
			}
		}

		private static BossServer Serve()
		{
			BossServer server = new BossServer();
			// Kick, invite, apply, agree, leave, change-leader and deny requests fall through the
			// switch and get only the error code. The lists are read at reply time, so changes
			// made to the server between frames show up in the next answer.
			GameHost.Server.Handle<RandomBossRequestArg, RandomBossRequestRes>(BossRpc, arg =>
			{
				server.Requests.Add(arg);
				RandomBossRequestRes res = new RandomBossRequestRes();
				res.errorcode = server.Error;
				switch (arg.request)
				{
					case RandomBossReqType.RandomBoss_FetchInfo:
						res.bossinfos.AddRange(arg.isguildboss ? server.Guild : server.Rare);
						break;
					case RandomBossReqType.RandomBoss_TeamFetchSelfTeam:
						res.self = server.Self;
						break;
					case RandomBossReqType.RandomBoss_TeamFetchTeamList:
						res.teams.AddRange(server.Teams);
						break;
					case RandomBossReqType.RandomBoss_TeamInviteListInfo:
						res.invitelist.AddRange(server.Invites);
						break;
				}
				return res;
			});
			return server;
		}

		// The world boss's state service: the time till the boss opens and its hp.
		private static List<GetWorldBossStateArg> ServeState(uint timeLeft, uint bossHp)
		{
			// Filled as requests arrive, so a test can check which scene the last state request
			// named.
			List<GetWorldBossStateArg> requests = new List<GetWorldBossStateArg>();
			GameHost.Server.Handle<GetWorldBossStateArg, GetWorldBossStateRes>(StateRpc, arg =>
			{
				requests.Add(arg);
				return new GetWorldBossStateRes { errorcode = ErrorCode.ERR_SUCCESS, TimeLeft = timeLeft, BossHp = bossHp };
			});
			return requests;
		}

		/// <summary>
		/// rank is the server's zero-based rank: 0 shows as N1 and 1 as N2 or "2".
		/// </summary>
		private static RankData Entry(ulong id, string name, string guild, uint rank, float damage)
		{
			return new RankData { RoleId = id, RoleName = name, guildname = guild, Rank = rank, damage = damage };
		}

		// A rank service: each rank type answers its entries and the player's own one.
		private static void ServeRanks(uint rpcType, Dictionary<RankeType, RankData[]> lists, RankData mine)
		{
			GameHost.Server.Handle<ClientQueryRankListArg, ClientQueryRankListRes>(rpcType, arg =>
			{
				ClientQueryRankListRes res = new ClientQueryRankListRes { ErrorCode = ErrorCode.ERR_SUCCESS, RankType = arg.RankType, RankList = new RankList() };
				RankData[] entries;
				// The request's uint rank type is cast back to the enum; a type not in the
				// dictionary still succeeds, with an empty list.
				if (lists.TryGetValue((RankeType)arg.RankType, out entries))
				{
					res.RankList.RankData.AddRange(entries);
				}
				// With mine null, RoleRankData stays unset and the panels show no entry for the
				// player.
				if (mine != null)
				{
					res.RoleRankData = mine;
				}
				return res;
			});
		}

		/// <summary>
		/// maxhp is always 100, so currenthp reads straight as a percentage: 25f shows as "25%",
		/// 60f as "60%".
		/// </summary>
		private static RandomBossInfo Boss(uint scene, uint boss, bool canEnter, float hp = 50f, uint enterCount = 0u, uint nextRefresh = 0u, bool dead = false, uint guildEnterCount = 0u)
		{
			return new RandomBossInfo { sceneid = scene, bossid = boss, maxhp = 100f, currenthp = hp, canenter = canEnter, entercnt = enterCount, nextrefreshtime = nextRefresh, isdead = dead, guild_entercnt = guildEnterCount };
		}

		/// <summary>
		/// status drives the Dead sprite in the team panel: 1 shows "deadicon", 2 shows
		/// "Leaveicon", and 0 hides it.
		/// </summary>
		private static RandomBossTeamMemberInfo Member(ulong id, string name, uint level, uint status = 0u)
		{
			return new RandomBossTeamMemberInfo { roleid = id, name = name, pro = 1u, level = level, status = status };
		}

		private static RandombossTeamInfo Team(ulong teamID, ulong leader, params RandomBossTeamMemberInfo[] members)
		{
			RandombossTeamInfo team = new RandombossTeamInfo { teamid = teamID, leaderid = leader };
			team.members.AddRange(members);
			return team;
		}

		// The player (level 40, in a guild, in no team, every boss system open) in the hall.
		private static void Player(bool inGuild = true)
		{
			// Each test boots the host anew before it sets the player, guild and team flags the
			// boss screens check.
			GameHost.Boot();
			XPlayerAttributes player = XSingleton<XAttributeMgr>.singleton.XPlayerData;
			player.RoleID = Me;
			player.Name = "Hero";
			player.Level = 40u;
			XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID).bInGuild = inGuild;
			XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID).bInTeam = false;
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_RandBoss_WorldBoss);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_RandBoss_RareBoss);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_RandBoss_GuildBoss);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Activity_WorldBoss);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_RandomBossInvited);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.Xsys_RandomBoss);
			// Ends in the hall, where the client asks for its invitations on entry.
			GameHost.EnterScene(Hall);
		}

		// The hall HUD's button of a boss system (the random boss's icon, an activity's button).
		private static XUIButton HudButton(string grid, XSysDefine sys)
		{
			// The button's child name is the enum value's name, since concatenating an XSysDefine
			// with a string uses its ToString.
			return XMainInterface.singleton.uiBehaviour.transform.Find(grid + "/" + sys).GetComponent<XUIButton>();
		}

		// The random boss view opens from the hall HUD's icon.
		private static Transform OpenView()
		{
			// Starts from a hidden view so this click is the one that shows it. The frame after
			// the click lets the view's opening requests be answered before the caller reads it.
			View.SetVisible(false, true);
			HudButton("SysGrid", XSysDefine.Xsys_RandomBoss).Click();
			GameHost.Frames();
			return View.uiBehaviour.transform;
		}

		private static void CloseAll()
		{
			// The hall comes first so the battle HUD and scene state are left before the dialogs
			// are hidden and the handlers removed.
			GameHost.EnterScene(Hall);
			View.SetVisible(false, true);
			InviteView.SetVisible(false, true);
			InvitedView.SetVisible(false, true);
			GameHost.Server.RemoveHandler(BossRpc);
			GameHost.Server.RemoveHandler(StateRpc);
		}

		// A part of the battle HUD: the team panel (RandomBossTeam), the rank view (WorldBossRank).
		private static Transform Hud(string part)
		{
			return BattleMain.singleton.uiBehaviour.transform.Find(part);
		}

		// The player's team panel in the boss's battle, once the server's answer (asked each half second) shows.
		private static Transform TeamPanel(int frames = 1)
		{
			// Callers pass more frames when the server's team has changed since the panel last
			// asked, as with 20 frames after a new Self.
			GameHost.Frames(frames);
			return Hud("RandomBossTeam");
		}

		// The server sends the client into the hall, whose request for the invitations is answered; the
		// hall's invitations button, shown for them, opens the invited list.
		private static void OpenInvited()
		{
			GameHost.EnterScene(Hall);
			GameHost.Frames();
			// The button is found by its name in the H5Grid. The frame before the click lets the
			// hall's invitation request be answered, and the frame after lets the list fill.
			XMainInterface.singleton.uiBehaviour.m_H5Grid.Find("XSys_RandomBossInvited").GetComponent<XUIButton>().Click();
			GameHost.Frames();
		}

		// The row of the team panel that shows that member.
		private static Transform Mate(Transform team, string name)
		{
			// Only active rows count, and only clones of the teammate template; with no match this
			// returns null and the caller's next Find throws.
			foreach (Transform row in GameHost.ActiveChildren(team.Find("TeamPanel")))
			{
				if (row.name == "TeammateTpl(Clone)" && Text(row, "PlayerName") == name)
				{
					return row;
				}
			}
			return null;
		}

		private static TeamInvRoleInfo Role(ulong id, string name, uint vip)
		{
			// Level 42 and ppt 12345 are what the invite rows show as "Lv.42" and "12345"; vip 3
			// adds " VIP3" to the name, vip 0 leaves the name alone.
			return new TeamInvRoleInfo { userID = id, name = name, level = 42u, profession = 2u, ppt = 12345u, vip = vip, isOnline = true };
		}

		// The team invite service: the recommended roles and the friends.
		private static void ServeInviteList(TeamInvRoleInfo[] recommend, TeamInvRoleInfo[] friends)
		{
			// The argument is ignored: every request gets the same recommended and friend lists.
			GameHost.Server.Handle<TeamInviteListReqArg, TeamInviteListReqRes>(InviteListRpc, arg =>
			{
				TeamInviteListReqRes res = new TeamInviteListReqRes { errorcode = ErrorCode.ERR_SUCCESS };
				res.recommend.AddRange(recommend);
				res.friends.AddRange(friends);
				return res;
			});
		}

		private static RandombossInviteInfo Invite(uint scene, ulong inviter, string name, uint count, bool leader)
		{
			// The fixed time is Unix seconds, which the invited list shows as local HH:mm; cnt 2
			// shows as "2/4".
			return new RandombossInviteInfo { sceneid = scene, inviteid = inviter, invitename = name, time = 1700000000u, cnt = count, isleader = leader };
		}

		// A tab of the world boss's monsters (0 to 2), under the world boss's tab.
		private static XUISprite WorldBossTab(Transform view, int index)
		{
			// Only active children are indexed, so index 0 is the first shown monster tab.
			return GameHost.ActiveChildren(view.Find("Main/TabList/Panel/Table/LevelOne/ChildList"))[index].GetComponent<XUISprite>();
		}

		/// <summary>
		/// Click targets an XUISprite and Press an XUIButton, matching the component each element
		/// carries. Both advance one frame so replies to the click are processed.
		/// </summary>
		private static void Click(Transform t, string path)
		{
			t.Find(path).GetComponent<XUISprite>().Click();
			GameHost.Frames();
		}

		private static void Press(Transform t, string path)
		{
			t.Find(path).GetComponent<XUIButton>().Click();
			GameHost.Frames();
		}


		// The item ids of the icons a drop grid shows, in order.
		private static List<ulong> Icons(Transform grid)
		{
			// Children named "ItemTpl" are skipped, so only the shown icons are counted, in grid
			// order.
			List<ulong> ids = new List<ulong>();
			foreach (Transform item in GameHost.ActiveChildren(grid))
			{
				if (item.name != "ItemTpl")
				{
					ids.Add(item.Find("Icon").GetComponent<XUISprite>().ID);
				}
			}
			return ids;
		}

		// The server's result of the boss's scene: the view of the level reward dialog that shows it.
		private static Transform Result(RandomBossSceneResult result)
		{
			// The result protocol is pushed as if the game server sent it. Assert.Single also
			// checks that exactly one frame of the reward view is active.
			GameHost.Server.Push(new PtcG2C_RandomBossSceneResultNtf().GetProtoType(), result);
			GameHost.Frames();
			return Assert.Single(GameHost.ActiveChildren(XLevelRewardView.singleton.uiBehaviour.transform));
		}

		private static EnterSceneReq LastEnter()
		{
			// The last EnterSceneReq the client sent, whatever the code path that sent it.
			return GameHost.Server.LastSent<EnterSceneReq>(EnterScene);
		}

		// Past the one-second wait between two enter requests.
		private static void WaitEnterCooldown()
		{
			// 40 frames is enough; 20 frames alone is too few, as
			// AnEnterRequestWaitsASecondAfterTheLast shows.
			GameHost.Frames(40);
		}

		[Fact]
		public void TheViewsHandlersShowWhatTheServerSendsForEachBoss()
		{
			Player();
			// TimeLeft 0 with hp 800 means the world boss is open and alive.
			List<GetWorldBossStateArg> states = ServeState(0u, 800u);
			BossServer server = Serve();
			// A dead boss that cannot be entered, at full hp with one entry, next to an enterable
			// one at 25% with two entries.
			server.Rare.Add(Boss(RareScene1, 13011u, false, 100f, 1u, 0u, true));
			server.Rare.Add(Boss(RareScene2, 13012u, true, 25f, 2u));
			server.Guild.Add(Boss(GuildScene1, 13021u, true, 60f, 1u, 0u, false, 12u));
			Transform view = OpenView();
			Transform world = view.Find("Main/RandomWorldBossFrame");

			// the icon shows the first world boss's page
			Assert.True(world.gameObject.activeSelf);
			// The first tab's label and the page's title match, so the page shown is the first
			// monster's.
			Assert.Equal(Text(WorldBossTab(view, 0).transform, "T"), Text(world, "LeftTime/12"));
			Assert.Equal("Abyss Lord", Text(WorldBossTab(view, 1).transform, "T"));
			WorldBossTab(view, 1).Click();
			GameHost.Frames();
			Assert.True(world.gameObject.activeSelf);
			Assert.Equal("Abyss Lord", Text(world, "LeftTime/12"));
			Assert.Equal("RandomBoss/wb_abysslord", world.Find("BossTexture").GetComponent<XUITexture>().texturePath);
			Assert.Equal("Open daily 19:30 - 20:00", Text(world, "LeftTime/sk"));
			// The state request for the second tab names that monster's scene.
			Assert.Equal(WorldScene2, states[states.Count - 1].sceneid);
			// Open with hp left, the Over label shows the waiting text, not a countdown.
			Assert.True(Shown(world, "LeftTime/Over"));
			Assert.Equal("The boss awaits its challengers.", Text(world, "LeftTime/Over"));

			Click(view, "Main/TabList/Panel/Table/Leveltwo");
			Transform rare = view.Find("Main/RandomRareBossFrame");
			Assert.True(rare.gameObject.activeSelf);
			Assert.False(world.gameObject.activeSelf);
			// The rare tab fetches with isguildboss false; the guild tab below asks with true.
			Assert.False(server.Last(RandomBossReqType.RandomBoss_FetchInfo).isguildboss);
			// the boss that can be entered comes first
			Assert.Equal("Ember Golem", Text(rare, "BossInfo/BossInfo/Name"));
			Assert.Equal("25%", Text(rare, "BossInfo/BossInfo/BloodStrip/Value"));
			// Entry count 2 shows as "2/5".
			Assert.Equal("2/5", Text(rare, "BossInfo/Info/T1"));
			Assert.Equal("Challenge", Text(rare, "BossInfo/Btn/T"));
			Assert.Equal("Shadow Stalker", Text(rare, "BossInfo1/BossInfo/Name"));
			Assert.Equal("Defeated", Text(rare, "BossInfo1/Btn/T"));

			Click(view, "Main/TabList/Panel/Table/Levelthree");
			Transform guild = view.Find("Main/RandomGuildBossFrame");
			Assert.True(guild.gameObject.activeSelf);
			Assert.False(rare.gameObject.activeSelf);
			Assert.True(server.Last(RandomBossReqType.RandomBoss_FetchInfo).isguildboss);
			Assert.Equal("Guild Behemoth", Text(guild, "GuildBossInfo/BossInfo/Name"));
			Assert.Equal("60%", Text(guild, "GuildBossInfo/BossInfo/BloodStrip/Value"));
			// The player's entercnt 1 shows as "1/3", the guild's guild_entercnt 12 as "12/30".
			Assert.Equal("1/3", Text(guild, "GuildBossInfo/Info/Value"));
			Assert.Equal("12/30", Text(guild, "GuildBossInfo/Info/Value1"));
			// With one guild boss, the second slot stays hidden.
			Assert.False(Shown(guild, "GuildBossInfo1"));

			// the rare bosses' HUD button opens the view at their tab
			View.SetVisible(false, true);
			HudButton("H5Grid", XSysDefine.XSys_RandBoss_RareBoss).Click();
			Assert.True(View.uiBehaviour.transform.Find("Main/RandomRareBossFrame").gameObject.activeSelf);
			CloseAll();
		}

		[Fact]
		public void TheWorldBossRanksAndRewardsShowWhatTheServerAndTheTablesHold()
		{
			Player();
			ServeState(0u, 800u);
			Dictionary<RankeType, RankData[]> lists = new Dictionary<RankeType, RankData[]>();
			// Damages are abbreviated: 2500000000 shows as "2.5B" and 1200000 as "1.2M"; 45000
			// below stays plain.
			lists[RankeType.WorldBossGuildRank] = new[] { Entry(51UL, string.Empty, "Iron Wolves", 0u, 2500000000f), Entry(52UL, string.Empty, "Night Owls", 1u, 1200000f) };
			lists[RankeType.WorldBossDamageRank2] = new[] { Entry(61UL, "Aria", "Iron Wolves", 0u, 90000f), Entry(Me, "Hero", "Night Owls", 1u, 45000f) };
			ServeRanks(RankRpc, lists, Entry(Me, "Hero", "Night Owls", 1u, 45000f));
			Transform view = OpenView();
			WorldBossTab(view, 1).Click();
			GameHost.Frames();
			Transform world = view.Find("Main/RandomWorldBossFrame");

			// the drops of the player's level, then the guild's auction reward
			Assert.Equal(new List<ulong> { 13107UL, 13106UL }, Icons(world.Find("DropFrame/Grid")));
			Assert.Equal("Drop", Text(GameHost.ActiveChildren(world.Find("DropFrame/Grid"))[0], "Flag"));
			Assert.Equal("Guild", Text(GameHost.ActiveChildren(world.Find("DropFrame/Grid"))[1], "Flag"));

			// Opening the rank panel asks for the guild rank first.
			Press(world, "RankDetail");
			Assert.True(Shown(world, "RankPanel"));
			Assert.Equal((uint)RankeType.WorldBossGuildRank, GameHost.Server.LastSent<ClientQueryRankListArg>(RankRpc).RankType);
			Transform rows = world.Find("RankPanel/ScrollView/WrapContent");
			Assert.Equal("Iron Wolves", Text(rows, "Item0/Name"));
			Assert.Equal("2.5B", Text(rows, "Item0/shanghai"));
			Assert.Equal("N1", rows.Find("Item0/Rank").GetComponent<XUISprite>().spriteName);
			Assert.Equal("1.2M", Text(rows, "Item1/shanghai"));

			// The friend toggle on the second monster's tab asks WorldBossDamageRank2; on the
			// first tab it asks WorldBossDamageRank1.
			world.Find("RankPanel/TabTpl/ToggleFriend").GetComponent<XUICheckBox>().SetChecked(true);
			GameHost.Frames();
			Assert.Equal((uint)RankeType.WorldBossDamageRank2, GameHost.Server.LastSent<ClientQueryRankListArg>(RankRpc).RankType);
			Assert.Equal("Aria", Text(rows, "Item0/Name"));
			Assert.Equal("Hero", Text(rows, "Item1/Name"));
			// the player's own entry, second
			Assert.True(Shown(world, "RankPanel/Rank"));
			Assert.False(Shown(world, "RankPanel/OutOfRange"));
			Assert.Equal("45000", Text(world, "RankPanel/Rank/shanghai"));
			Assert.Equal("N2", world.Find("RankPanel/Rank/Rank").GetComponent<XUISprite>().spriteName);

			// The award rows come from tables, not from the server: two rows, ranks 1 and 10, the
			// second with one item.
			Press(world, "AwardDetail");
			Assert.True(Shown(world, "RewardDlg"));
			Transform awards = world.Find("RewardDlg/Bg/Bg/ScrollView/AwardList");
			Assert.Equal(2, GameHost.ActiveChildren(awards).Count);
			Assert.Equal("1", Text(awards, "Item0/Bg/Rank/RankNum"));
			Assert.Equal("10", Text(awards, "Item1/Bg/Rank/RankNum"));
			Assert.Equal(13108UL, awards.Find("Item1/Bg/Grid/ItemTpl0/Icon").GetComponent<XUISprite>().ID);
			Assert.False(Shown(awards, "Item1/Bg/Grid/ItemTpl1"));
			Press(world, "RewardDlg/Bg/Close");
			Assert.False(Shown(world, "RewardDlg"));
			CloseAll();
		}

		[Fact]
		public void TheRareAndGuildBossesShowTheDropsOfTheirRewardTablesOnce()
		{
			Player();
			// No bosses are served, so these drops come only from the reward tables, each item
			// shown once.
			Serve();
			Transform view = OpenView();

			Click(view, "Main/TabList/Panel/Table/Leveltwo");
			Assert.Equal(new List<ulong> { 13104UL, 13105UL, 13101UL }, Icons(view.Find("Main/RandomRareBossFrame/DropFrame/Grid")));
			Click(view, "Main/TabList/Panel/Table/Levelthree");
			Assert.Equal(new List<ulong> { 13102UL, 13103UL }, Icons(view.Find("Main/RandomGuildBossFrame/DropFrame/Grid")));
			CloseAll();
		}

		[Fact]
		public void TheGuildBossBattleRankShowsTheListTheServerSends()
		{
			Player();
			Dictionary<RankeType, RankData[]> lists = new Dictionary<RankeType, RankData[]>();
			lists[RankeType.RandomGuildBossGuildRank1] = new[] { Entry(51UL, string.Empty, "Iron Wolves", 0u, 90000f), Entry(52UL, string.Empty, "Storm Riders", 1u, 30000f) };
			// No own entry is served, so MyRank shows "Not ranked".
			ServeRanks(RankRpc, lists, null);

			// Entering a guild boss scene makes the battle HUD ask for its rank with
			// sendPunishData 1.
			GameHost.EnterScene(GuildScene1);
			GameHost.Frames();

			ClientQueryRankListArg sent = GameHost.Server.LastSent<ClientQueryRankListArg>(RankRpc);
			Assert.Equal((uint)RankeType.RandomGuildBossGuildRank1, sent.RankType);
			Assert.Equal(1u, sent.sendPunishData);
			List<Transform> rows = GameHost.ActiveChildren(Hud("WorldBossRank").Find("RankList"));
			Assert.Equal(2, rows.Count);
			Assert.Equal("Iron Wolves", Text(rows[0], "Name"));
			Assert.Equal("90000", Text(rows[0], "Damage"));
			Assert.Equal("2", Text(rows[1], "Rank"));
			Assert.Equal("Not ranked", Text(Hud("WorldBossRank"), "MyRank"));
			// Both guild rank types resolve to the same list object.
			Assert.Same(Doc.GetRankList(RankeType.RandomGuildBossGuildRank2), Doc.GetRankList(RankeType.RandomGuildBossGuildRank1));

			// the next battle's rank view shows its own rows only: none, as the server refuses them
			GameHost.Server.Handle<ClientQueryRankListArg, ClientQueryRankListRes>(RankRpc, arg => new ClientQueryRankListRes { ErrorCode = ErrorCode.ERR_FAILED, RankType = arg.RankType, RankList = new RankList() });
			GameHost.EnterScene(GuildScene1 + 1u);
			GameHost.Frames();
			Assert.Empty(GameHost.ActiveChildren(Hud("WorldBossRank").Find("RankList")));
			CloseAll();
		}

		[Fact]
		public void TheTeamPanelShowsThePlayersTeamWhoseLeaderKicksAndNamesANewCaptain()
		{
			Player();
			BossServer server = Serve();
			// The player leads; Aria has status 1, so her row shows the dead icon.
			server.Self = Team(900UL, Me, Member(Me, "Hero", 40u), Member(61UL, "Aria", 38u, 1u));
			GameHost.EnterScene(RareScene1);

			Transform team = TeamPanel();

			Assert.Equal(RareScene1, server.Last(RandomBossReqType.RandomBoss_TeamFetchSelfTeam).sceneid);
			Assert.True(Doc.IsLeader);
			Assert.Equal(2, Doc.TeamCount);
			Transform hero = Mate(team, "Hero");
			Transform aria = Mate(team, "Aria");
			Assert.Equal("Lv40", Text(hero, "Level"));
			Assert.True(Shown(hero, "TeamLeader"));
			Assert.True(Shown(hero, "BtnLeave"));
			Assert.False(Shown(hero, "BtnKick"));
			Assert.False(Shown(aria, "TeamLeader"));
			Assert.Equal("deadicon", aria.Find("Dead").GetComponent<XUISprite>().spriteName);
			Assert.True(Shown(aria, "BtnKick"));
			Assert.True(Shown(aria, "BtnCaptain"));
			// a leader with mates invites; he joins no other team
			Assert.True(Shown(team, "TeamPanel/Add"));
			Assert.False(Shown(team, "TeamPanel/Add (1)"));

			// Each button sends a request with the scene and the target role; the server answers
			// with its error code only.
			Click(aria, "BtnKick");
			Assert.Equal(61UL, server.Last(RandomBossReqType.RandomBoss_TeamKickTeam).kick_roleid);
			Assert.Equal(RareScene1, server.Last(RandomBossReqType.RandomBoss_TeamKickTeam).sceneid);
			Click(aria, "BtnCaptain");
			Assert.Equal(61UL, server.Last(RandomBossReqType.RandomBoss_TeamChangeLeader).newleaderid);
			Click(hero, "BtnLeave");
			Assert.Equal(900UL, server.Last(RandomBossReqType.RandomBoss_TeamLeaveTeamReq).apply_teamid);
			CloseAll();
		}

		[Fact]
		public void TheInviteViewInvitesTheRoleChosen()
		{
			Player();
			BossServer server = Serve();
			server.Self = Team(900UL, Me, Member(Me, "Hero", 40u));
			// Two recommended roles and one friend, so each tab shows a different number of rows.
			ServeInviteList(new[] { Role(61UL, "Aria", 3u), Role(62UL, "Bran", 0u) }, new[] { Role(63UL, "Cole", 0u) });
			GameHost.EnterScene(RareScene1);
			Transform team = TeamPanel();

			Click(team, "TeamPanel/Add");

			Assert.True(InviteView.IsVisible());
			Transform invite = InviteView.uiBehaviour.transform;
			Assert.True(Shown(invite, "Main/TeamRalation"));
			Assert.False(Shown(invite, "Main/Tab/ToggleBoss"));
			// The invite list request carries the scene id as an int in expid.
			Assert.Equal((int)RareScene1, GameHost.Server.LastSent<TeamInviteListReqArg>(InviteListRpc).expid);
			Transform rows = invite.Find("Main/TeamRalation/Inviteinfo");
			Assert.Equal(2, GameHost.ActiveChildren(rows).Count);
			Assert.Equal("Aria VIP3", rows.Find("Item0/Info/Name").GetComponent<XUILabelSymbol>().InputText);
			Assert.Equal("Lv.42", Text(rows, "Item0/Info/Level"));
			Assert.Equal("12345", Text(rows, "Item0/Info/AvatarBG/BattlePointBG/Power"));
			Assert.Equal("Archer", Text(rows, "Item0/Info/GuildName"));
			Assert.False(Shown(invite, "Main/Empty"));

			// Inviting the second row sends its role id with the current scene and shows a tip.
			Press(rows, "Item1/BtnInvite");
			RandomBossRequestArg sent = server.Last(RandomBossReqType.RandomBoss_TeamInvite);
			Assert.Equal(62UL, sent.invited_roleid);
			Assert.Equal(RareScene1, sent.sceneid);
			Assert.Equal("Invitation sent.", GameHost.LastTip());

			// The friend tab replaces the rows with the friend list, one row.
			invite.Find("Main/Tab/ToggleFriend").GetComponent<XUICheckBox>().SetChecked(true);
			GameHost.Frames();
			Assert.Single(GameHost.ActiveChildren(rows));
			Assert.Equal("Cole", rows.Find("Item0/Info/Name").GetComponent<XUILabelSymbol>().InputText);
			Click(invite, "Main/Close");
			Assert.False(InviteView.IsVisible());
			CloseAll();
		}

		[Fact]
		public void JoiningFromTheInviteViewAppliesToTheTeamChosen()
		{
			Player();
			BossServer server = Serve();
			server.Self = Team(900UL, Me, Member(Me, "Hero", 40u));
			// Bran (62) leads, so the row is named after him; two members fill Member1 and leave
			// Member2 without a profession icon.
			server.Teams.Add(Team(901UL, 62UL, Member(61UL, "Aria", 38u), Member(62UL, "Bran", 45u)));
			GameHost.EnterScene(RareScene1);
			Transform team = TeamPanel();

			Click(team, "TeamPanel/Add (1)");

			Assert.True(InviteView.IsVisible());
			Transform invite = InviteView.uiBehaviour.transform;
			Assert.True(Shown(invite, "Main/TeamBoss"));
			Assert.False(Shown(invite, "Main/Tab/ToggleRecommand"));
			Assert.Equal(RareScene1, server.Last(RandomBossReqType.RandomBoss_TeamFetchTeamList).sceneid);
			Transform rows = invite.Find("Main/TeamBoss/Inviteinfo");
			Assert.Equal("Bran's team", Text(rows, "Item0/Info/TeamName"));
			Assert.True(Shown(rows, "Item0/Info/Members/Leader"));
			Assert.True(Shown(rows, "Item0/Info/Members/Member1/Prof"));
			Assert.False(Shown(rows, "Item0/Info/Members/Member2/Prof"));

			// Applying sends the chosen team's id and closes the invite view.
			Press(rows, "Item0/BtnInvite");

			Assert.Equal(901UL, server.Last(RandomBossReqType.RandomBoss_TeamApply).apply_teamid);
			Assert.False(InviteView.IsVisible());
			CloseAll();
		}

		[Fact]
		public void TheInvitedListJoinsTheLeadersTeamOrEntersTheMatesScene()
		{
			Player();
			BossServer server = Serve();
			// An invitation from a leader and one from a mate, in different scenes.
			server.Invites.Add(Invite(RareScene2, 61UL, "Aria", 2u, true));
			server.Invites.Add(Invite(RareScene3, 62UL, "Bran", 3u, false));

			OpenInvited();

			Assert.Equal(2, Doc.InvitedCount);
			Transform list = InvitedView.uiBehaviour.transform;
			Transform rows = list.Find("Bg/Panel/WrapContent");
			Assert.Equal("Ember Forge", Text(rows, "Item0/DungeonName"));
			Assert.Equal("Aria", Text(rows, "Item0/Name"));
			Assert.Equal("2/4", Text(rows, "Item0/MemberCount"));
			Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(1700000000).ToLocalTime().ToString("HH:mm"), Text(rows, "Item0/Time"));
			Assert.Equal("Bone Crypt", Text(rows, "Item1/DungeonName"));
			Assert.True(Shown(list, "Bg/BtnDeny"));
			Assert.False(Shown(list, "Bg/NoInvitation"));

			// Each join sends an enter request, so the enter cooldown has to pass before each
			// press.
			WaitEnterCooldown();
			// A leader's invitation is agreed to with both role ids and the scene, and the client
			// then asks to enter that scene.
			Press(rows, "Item0/BtnJoin");
			RandomBossRequestArg agree = server.Last(RandomBossReqType.RandomBoss_TeamArgeeInvite);
			Assert.Equal(RareScene2, agree.sceneid);
			Assert.Equal(61UL, agree.invite_roleid);
			Assert.Equal(Me, agree.invited_roleid);
			Assert.Equal(RareScene2, LastEnter().sceneID);

			WaitEnterCooldown();
			// A mate's invitation leads straight to an enter request for the mate's scene.
			Press(rows, "Item1/BtnJoin");
			Assert.Equal(RareScene3, LastEnter().sceneID);
			CloseAll();
		}

		[Fact]
		public void DenyingOrIgnoringTheInvitationsClearsTheirCountAndClosesTheList()
		{
			Player();
			BossServer server = Serve();
			server.Invites.Add(Invite(RareScene2, 61UL, "Aria", 2u, true));
			OpenInvited();
			Assert.Equal(1, Doc.InvitedCount);

			// Deny sends TeamCannotbeInvited, clears the count and closes the list.
			Press(InvitedView.uiBehaviour.transform, "Bg/BtnDeny");

			Assert.NotNull(server.Last(RandomBossReqType.RandomBoss_TeamCannotbeInvited));
			Assert.Equal(0, Doc.InvitedCount);
			Assert.False(InvitedView.IsVisible());

			// The server still holds the invitation, so reopening from the hall fetches it again
			// and the count is back to 1.
			OpenInvited();
			Assert.Equal(1, Doc.InvitedCount);
			Press(InvitedView.uiBehaviour.transform, "Bg/BtnIgnore");
			Assert.NotNull(server.Last(RandomBossReqType.RandomBoss_TeamIgnoreAll));
			Assert.Equal(0, Doc.InvitedCount);
			Assert.False(InvitedView.IsVisible());
			CloseAll();
		}

		[Fact]
		public void GoingToBattleAsksTheServerToEnterTheBosssScene()
		{
			Player();
			ServeState(0u, 800u);
			BossServer server = Serve();
			server.Rare.Add(Boss(RareScene2, 13012u, true));
			server.Guild.Add(Boss(GuildScene1, 13021u, true));
			Transform view = OpenView();
			WorldBossTab(view, 1).Click();
			GameHost.Frames();

			// The second monster's page enters its own scene, WorldScene2.
			Press(view, "Main/RandomWorldBossFrame/GoBattle");
			Assert.Equal(WorldScene2, LastEnter().sceneID);

			WaitEnterCooldown();
			Click(view, "Main/TabList/Panel/Table/Leveltwo");
			Click(view, "Main/RandomRareBossFrame/BossInfo/Btn/Bg");
			Assert.Equal(RareScene2, LastEnter().sceneID);

			WaitEnterCooldown();
			Click(view, "Main/TabList/Panel/Table/Levelthree");
			Click(view, "Main/RandomGuildBossFrame/GuildBossInfo/Btn/Bg");
			Assert.Equal(GuildScene1, LastEnter().sceneID);

			// the view goes with the hall as the server takes the player to the fight, and shows again back there
			GameHost.EnterScene(GuildScene1);
			Assert.False(View.IsVisible());
			GameHost.EnterScene(Hall);
			Assert.True(View.IsVisible());
			CloseAll();
		}

		[Fact]
		public void ABossScenesHudShowsTheRankViewAndARandomBosssTheTeamPanelWhoseButtonsInvite()
		{
			Player();
			Serve();
			ServeRanks(RankRpc, new Dictionary<RankeType, RankData[]>(), null);
			// The count before entering, so exactly one rank request is expected from the world
			// boss scene.
			int ranks = GameHost.Server.CountSent(RankRpc);

			GameHost.EnterScene(WorldScene2);
			Transform hud = BattleMain.singleton.uiBehaviour.transform;
			Assert.True(Shown(hud, "WorldBossRank"));
			Assert.True(Shown(hud, "WorldBossBattle"));
			Assert.False(Shown(hud, "RandomBossTeam"));
			Assert.Equal(ranks + 1, GameHost.Server.CountSent(RankRpc));

			// A rare boss scene shows the team panel, whose Add button opens the invite view even
			// before any team was served.
			GameHost.EnterScene(RareScene1);
			hud = BattleMain.singleton.uiBehaviour.transform;
			Assert.True(Shown(hud, "RandomBossTeam"));
			Click(hud, "RandomBossTeam/TeamPanel/Add");
			Assert.True(InviteView.IsVisible());
			CloseAll();
		}

		[Fact]
		public void TheHallsInvitationsButtonShowsWhileInvitationsWaitAndOpensTheInvitedList()
		{
			Player();
			Serve();
			GameHost.EnterScene(Hall);
			GameHost.Frames();
			// the HUD made anew hides it at 0 invitations before the server's reply comes
			XMainInterface.singleton.UnLoad();
			GameHost.EnterScene(Hall);
			Transform button = XMainInterface.singleton.uiBehaviour.m_H5Grid.Find("XSys_RandomBossInvited");
			Assert.False(button.gameObject.activeSelf);
			GameHost.Frames();

			// The invite protocol arrives unasked; the button then shows with its red point.
			GameHost.Server.Push(new PtcM2C_RandomBossTeamInvite().GetProtoType(), new RandomBossInviteData { inviteid = 61UL, membernum = 2u, sceneid = RareScene1 });
			GameHost.Frames();
			Assert.True(button.gameObject.activeSelf);
			Assert.True(Shown(button, "RedPoint"));
			button.GetComponent<XUIButton>().Click();
			Assert.True(InvitedView.IsVisible());
			CloseAll();
		}

		[Fact]
		public void TheTeamNotificationsReachTheDocument()
		{
			Player();
			Serve();
			GameHost.EnterScene(RareScene1);
			// Counts are taken as offsets, since earlier hall entries may already have changed
			// them.
			int invited = Doc.InvitedCount;
			int errors = XSingleton<XDebug>.singleton.Errors.Count;

			GameHost.Server.Push(new PtcM2C_RandomBossTeamInvite().GetProtoType(), new RandomBossInviteData { inviteid = 61UL, membernum = 2u, sceneid = RareScene1 });
			GameHost.Frames();
			Assert.Equal(invited + 1, Doc.InvitedCount);

			// opertype 1, 2 and 3 give the joined, left and removed tips for a change in the
			// current scene.
			GameHost.Server.Push(new PtcM2C_RandomBossTeamChangeNtf().GetProtoType(), new RandomBossTeamChangeData { opertype = 1u, sceneid = RareScene1, roleid = 61UL, name = "Aria" });
			GameHost.Frames();
			Assert.Equal("Aria joined your team.", GameHost.LastTip());
			GameHost.Server.Push(new PtcM2C_RandomBossTeamChangeNtf().GetProtoType(), new RandomBossTeamChangeData { opertype = 2u, sceneid = RareScene1, roleid = 61UL, name = "Aria" });
			GameHost.Frames();
			Assert.Equal("Aria left your team.", GameHost.LastTip());
			GameHost.Server.Push(new PtcM2C_RandomBossTeamChangeNtf().GetProtoType(), new RandomBossTeamChangeData { opertype = 3u, sceneid = RareScene1, roleid = 62UL, name = "Bran" });
			GameHost.Frames();
			Assert.Equal("Bran was removed from your team.", GameHost.LastTip());

			// the leader's change has no handling of its own
			GameHost.Server.Push(new PtcM2C_RandomBossChangeLeaderNtf().GetProtoType(), new RandomBossChangeLeaderData { old_roleID = Me, new_roleID = 61UL, new_rolename = "Aria" });
			GameHost.Frames();
			Assert.Equal("Bran was removed from your team.", GameHost.LastTip());
			// No new error was logged while handling these pushes.
			Assert.Equal(errors, XSingleton<XDebug>.singleton.Errors.Count);
			CloseAll();
		}

		[Fact]
		public void TheSceneAndGuildBossNotificationsReachTheDocument()
		{
			Player();
			BossServer server = Serve();
			server.Invites.Add(Invite(RareScene2, 61UL, "Aria", 2u, true));
			OpenInvited();
			// Added after the list opened, so only a new fetch can bring it in.
			server.Invites.Add(Invite(RareScene3, 62UL, "Bran", 3u, false));
			int fetched = server.Requests.FindAll(r => r.request == RandomBossReqType.RandomBoss_TeamInviteListInfo).Count;
			int errors = XSingleton<XDebug>.singleton.Errors.Count;

			// a scene's end asks for the invitations anew
			GameHost.Server.Push(new PtcM2C_RandomBossSceneEndNtf().GetProtoType(), new RandomBossSceneEndData { sceneid = RareScene1, time = 60u });
			// Two frames: one for the push, one for the invitation request it sends to be
			// answered.
			GameHost.Frames(2);
			Assert.Equal(fetched + 1, server.Requests.FindAll(r => r.request == RandomBossReqType.RandomBoss_TeamInviteListInfo).Count);
			Assert.Equal(2, Doc.InvitedCount);
			Assert.Equal(2, GameHost.ActiveChildren(InvitedView.uiBehaviour.transform.Find("Bg/Panel/WrapContent")).Count);

			// the guild boss's life: its HUD button shows while it lives and opens the view at its tab
			GameHost.Server.Push(new PtcM2C_RandomGuildBossNtf().GetProtoType(), new RandomGuildBossData { isdead = false });
			GameHost.Frames();
			Assert.True(HudButton("H5Grid", XSysDefine.XSys_RandBoss_GuildBoss).gameObject.activeSelf);
			HudButton("H5Grid", XSysDefine.XSys_RandBoss_GuildBoss).Click();
			Assert.True(View.uiBehaviour.transform.Find("Main/RandomGuildBossFrame").gameObject.activeSelf);
			GameHost.Server.Push(new PtcM2C_RandomGuildBossNtf().GetProtoType(), new RandomGuildBossData { isdead = true });
			GameHost.Frames();
			Assert.False(HudButton("H5Grid", XSysDefine.XSys_RandBoss_GuildBoss).gameObject.activeSelf);

			// a role entering or leaving a boss's scene has no handling of its own
			GameHost.Server.Push(new PtcM2C_RandomBossSceneChangeNtf().GetProtoType(), new RandomBossSceneChangeData { roleID = 61UL, sceneID = RareScene2, isEnter = true });
			GameHost.Frames();
			// The count is unchanged and no error was logged.
			Assert.Equal(2, Doc.InvitedCount);
			Assert.Equal(errors, XSingleton<XDebug>.singleton.Errors.Count);
			CloseAll();
		}

		[Fact]
		public void TheReforgeAttackAttributeNotificationReachesItsEmptyHandler()
		{
			Player();
			XEquipReforgeDoc reforge = XEquipReforgeDoc.Doc;
			// SelectUid, the attribute list and the error count are taken before the push; all
			// three must stay the same.
			ulong selected = reforge.SelectUid;
			int attrs = reforge.ReforgeDataList.Count;
			int errors = XSingleton<XDebug>.singleton.Errors.Count;

			GameHost.Server.Push(new PtcG2C_EquipReforgeMoreAttackAttr().GetProtoType(), new EquipReforgeMoreAttackAttr { AttrID = 11u });
			GameHost.Frames();

			Assert.Equal(errors, XSingleton<XDebug>.singleton.Errors.Count);
			Assert.Equal(selected, reforge.SelectUid);
			Assert.Equal(attrs, reforge.ReforgeDataList.Count);
		}

		[Fact]
		public void TheLevelRewardViewsShowTheGuildAndRareBosssResult()
		{
			Player();
			GameHost.EnterScene(GuildScene1);
			// Guild rank 2 shows as the N2 image, while the role rank 5 shows as the text "No 5"
			// with its image hidden.
			RandomBossSceneResult result = new RandomBossSceneResult { killguild_name = "Iron Wolves", guild_rank = 2u, guild_role_rank = 5u };
			result.guild_reward.Add(new ItemBrief { itemID = 13102u, itemCount = 3u });
			result.guild_reward.Add(new ItemBrief { itemID = 13103u, itemCount = 1u, isbind = true });

			Transform guild = Result(result);

			Assert.Equal("Battle/LevelReward/LevelRewardGuildBossFrame", guild.name);
			Assert.Equal("Iron Wolves", Text(guild, "Bg/Detail/Bg/Frist/KillerInfo"));
			// A killer guild name is set, and the frame shows Win.
			Assert.True(Shown(guild, "Bg/Result/Win"));
			Assert.False(Shown(guild, "Bg/Result/Fail"));
			Assert.Equal("N2", guild.Find("Bg/Detail/RankInfo/GuildInfo/RankImg").GetComponent<XUISprite>().spriteName);
			Assert.False(Shown(guild, "Bg/Detail/RankInfo/GuildInfo/RankT"));
			Assert.Equal("No 5", Text(guild, "Bg/Detail/RankInfo/playerInfo/RankT"));
			Assert.False(Shown(guild, "Bg/Detail/RankInfo/playerInfo/RankImg"));
			List<Transform> items = GameHost.ActiveChildren(guild.Find("Bg/Detail/Drop/Grid"));
			Assert.Equal(new List<ulong> { 13102UL, 13103UL }, items.ConvertAll(t => t.Find("Icon").GetComponent<XUISprite>().ID));
			// Item count 3 shows in Num; the second item's isbind does not change its place in the
			// grid.
			Assert.Equal("3", Text(items[0], "Num"));

			GameHost.EnterScene(RareScene1);
			result = new RandomBossSceneResult { killer_name = "Aria" };
			result.participant_reward.Add(new ItemBrief { itemID = 13105u, itemCount = 1u });
			result.killteam_reward.Add(new ItemBrief { itemID = 13104u, itemCount = 1u });
			result.killer_reward.Add(new ItemBrief { itemID = 13101u, itemCount = 1u });
			Transform rare = Result(result);
			Assert.Equal("Battle/LevelReward/LevelRewardRareBossFrame", rare.name);
			Assert.Equal("Aria", Text(rare, "Bg/Detail/BgRank/Name"));
			items = GameHost.ActiveChildren(rare.Find("Bg/Drop/Grid"));
			// Participant, kill team and killer rewards are laid out in that order.
			Assert.Equal(new List<ulong> { 13105UL, 13104UL, 13101UL }, items.ConvertAll(t => t.Find("Icon").GetComponent<XUISprite>().ID));
			// the participants', the killer team's and the killer's rewards are tagged as such
			Assert.True(Shown(items[0], "Tag3"));
			Assert.True(Shown(items[1], "Tag2"));
			Assert.True(Shown(items[2], "Tag1"));
			Assert.False(Shown(items[2], "Tag3"));

			// the next rare boss's result shows its own rewards only
			GameHost.EnterScene(RareScene2);
			result = new RandomBossSceneResult { killer_name = "Bran" };
			result.participant_reward.Add(new ItemBrief { itemID = 13102u, itemCount = 1u });
			rare = Result(result);
			Assert.Equal(new List<ulong> { 13102UL }, Icons(rare.Find("Bg/Drop/Grid")));

			// back to the hall, where the dialog is gone
			Press(rare, "Bg/Button/Back");
			Assert.Equal(Hall, LastEnter().sceneID);
			GameHost.EnterScene(Hall);
			Assert.False(XLevelRewardView.singleton.IsVisible());
			CloseAll();
		}

		[Fact]
		public void TheRareBossesComeEnterableFirstThenByTimeAndTheArrowsPageThroughThem()
		{
			Player();
			BossServer server = Serve();
			// Order worked through: the enterable 13012 comes first, then the closed bosses by
			// nextrefreshtime, 13011 at 1000 before 13013 at 2000. The page shows two: Ember Golem
			// and Shadow Stalker.
			server.Rare.Add(Boss(RareScene3, 13013u, false, 100f, 0u, 2000u));
			server.Rare.Add(Boss(RareScene2, 13012u, true));
			server.Rare.Add(Boss(RareScene1, 13011u, false, 100f, 0u, 1000u));
			Transform view = OpenView();
			Click(view, "Main/TabList/Panel/Table/Leveltwo");
			GameHost.Frames();
			Transform rare = view.Find("Main/RandomRareBossFrame");
			Assert.Equal("Ember Golem", Text(rare, "BossInfo/BossInfo/Name"));
			Assert.Equal("Shadow Stalker", Text(rare, "BossInfo1/BossInfo/Name"));

			// Arrow pages back and Arrow1 pages forward by one boss; at either end a tip shows and
			// the page stays.
			rare.Find("Arrow").GetComponent<XUIButton>().Click();
			Assert.Equal("This is the first boss.", GameHost.LastTip());
			rare.Find("Arrow1").GetComponent<XUIButton>().Click();
			Assert.Equal("Shadow Stalker", Text(rare, "BossInfo/BossInfo/Name"));
			Assert.Equal("Bone Reaver", Text(rare, "BossInfo1/BossInfo/Name"));
			rare.Find("Arrow1").GetComponent<XUIButton>().Click();
			Assert.Equal("This is the last boss.", GameHost.LastTip());
			Assert.Equal("Shadow Stalker", Text(rare, "BossInfo/BossInfo/Name"));

			// the view asks again each second and keeps its page (the arrows are clicked between frames: a
			// reply in flight shows the page it was asked for)
			int fetched = server.Requests.Count;
			// Forty frames later the view has asked again, and its reply keeps the page at the
			// second boss.
			GameHost.Frames(40);
			Assert.True(server.Requests.Count > fetched);
			Assert.Equal("Shadow Stalker", Text(rare, "BossInfo/BossInfo/Name"));
			rare.Find("Arrow").GetComponent<XUIButton>().Click();
			Assert.Equal("Ember Golem", Text(rare, "BossInfo/BossInfo/Name"));
			CloseAll();
		}

		[Fact]
		public void ABossNotYetBackShowsWhenItComesAndCantBeEntered()
		{
			Player();
			// Unix seconds; at is the same moment in local time, which the labels use.
			uint next = 1700003600u;
			DateTime at = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(next).ToLocalTime();
			BossServer server = Serve();
			server.Rare.Add(Boss(RareScene1, 13011u, false, 100f, 0u, next));
			// A dead boss shows Defeated; clicking it sends no enter request either.
			server.Rare.Add(Boss(RareScene3, 13013u, false, 0f, 0u, next, true));
			server.Guild.Add(Boss(GuildScene1, 13021u, false, 100f, 0u, next));
			Transform view = OpenView();
			int entered = GameHost.Server.CountSent(EnterScene);

			Click(view, "Main/TabList/Panel/Table/Leveltwo");
			Transform rare = view.Find("Main/RandomRareBossFrame");
			// thirty minutes from when it comes back (RandomBoss_AppearMinuteLimit)
			Assert.Equal(at.ToString("HH:mm") + " ~ " + at.AddMinutes(30).ToString("HH:mm"), Text(rare, "BossInfo/BossInfo/sk"));
			Assert.False(Shown(rare, "BossInfo/BossInfo/BloodStrip"));
			Assert.Equal("Challenge", Text(rare, "BossInfo/Btn/T"));
			// A boss not yet back still says Challenge, but clicking it only gives a tip.
			Click(rare, "BossInfo/Btn/Bg");
			Assert.Equal("The boss has not appeared yet.", GameHost.LastTip());
			Assert.Equal("Defeated", Text(rare, "BossInfo1/Btn/T"));
			Click(rare, "BossInfo1/Btn/Bg");

			Click(view, "Main/TabList/Panel/Table/Levelthree");
			// a refresh cycle of two hours, not past the last opening hour (22)
			Assert.Equal(string.Format("{0}:00 ~ {1}:00", at.Hour, Math.Min(22, at.Hour + 2)), Text(view, "Main/RandomGuildBossFrame/GuildBossInfo/BossInfo/sk"));
			Click(view, "Main/RandomGuildBossFrame/GuildBossInfo/Btn/Bg");
			Assert.Equal("The boss has not appeared yet.", GameHost.LastTip());
			// None of the refused clicks sent an enter request.
			Assert.Equal(entered, GameHost.Server.CountSent(EnterScene));
			CloseAll();
		}

		[Fact]
		public void AnEnterRequestWaitsASecondAfterTheLast()
		{
			Player();
			// Clears any cooldown left from the hall entry in Player.
			WaitEnterCooldown();
			int entered = GameHost.Server.CountSent(EnterScene);

			Doc.ReqEnterBossScene(RareScene1);
			GameHost.Frames(20);
			// Twenty frames after the first request this one is dropped, not sent: the count rose
			// by one and the last enter is still RareScene1.
			Doc.ReqEnterBossScene(RareScene2);
			Assert.Equal(entered + 1, GameHost.Server.CountSent(EnterScene));
			Assert.Equal(RareScene1, LastEnter().sceneID);
			GameHost.Frames(20);
			// Forty frames after the first request, the same call is sent.
			Doc.ReqEnterBossScene(RareScene2);
			Assert.Equal(RareScene2, LastEnter().sceneID);
		}

		[Fact]
		public void TheGuildsTabTellsAPlayerOutOfAGuildToJoinOne()
		{
			Player(false);
			Serve();
			Transform view = OpenView();

			Click(view, "Main/TabList/Panel/Table/Levelthree");

			// Out of a guild, the guild tab only gives a tip and its frame stays hidden.
			Assert.Equal("Join a guild to fight the guild's boss.", GameHost.LastTip());
			Assert.False(Shown(view, "Main/RandomGuildBossFrame"));
			CloseAll();
		}

		[Fact]
		public void TheWorldBossCantBeEnteredBeforeItOpensOnceItFallsOrFromATeam()
		{
			Player();
			// TimeLeft 600 is ten minutes before the boss opens.
			ServeState(600u, 800u);
			Transform view = OpenView();
			WorldBossTab(view, 0).Click();
			GameHost.Frames();
			Transform world = view.Find("Main/RandomWorldBossFrame");
			int entered = GameHost.Server.CountSent(EnterScene);

			Assert.True(world.Find("LeftTime/Value").GetComponent<XUILabel>().IsVisible());
			Assert.False(Shown(world, "LeftTime/Over"));
			// After 45 frames the countdown has moved from 10:00 to 09:58.
			GameHost.Frames(45);
			Assert.Equal("Opens in 09:58", Text(world, "LeftTime/Value"));
			Press(world, "GoBattle");
			Assert.Equal("The world boss is not open yet.", GameHost.LastTip());

			// not open, and already fallen
			ServeState(600u, 0u);
			WorldBossTab(view, 0).Click();
			GameHost.Frames();
			Assert.False(world.Find("LeftTime/Value").GetComponent<XUILabel>().IsVisible());
			Assert.Equal("The boss has been defeated.", Text(world, "LeftTime/Over"));

			// Open but at 0 hp, GoBattle only gives the fallen tip.
			ServeState(0u, 0u);
			WorldBossTab(view, 0).Click();
			GameHost.Frames();
			Press(world, "GoBattle");
			Assert.Equal("The world boss has fallen.", GameHost.LastTip());

			ServeState(0u, 800u);
			WorldBossTab(view, 0).Click();
			GameHost.Frames();
			// Open and alive but in a team, the tip comes from the string table; none of the four
			// refusals sent an enter request.
			XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID).bInTeam = true;
			Press(world, "GoBattle");
			Assert.Equal(XStringDefineProxy.GetString("TEAM_LEAVE_BEFORE_SINGLE_BATTLE"), GameHost.LastTip());
			Assert.Equal(entered, GameHost.Server.CountSent(EnterScene));
			// bInTeam is reset because the team document outlives the test.
			XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID).bInTeam = false;
			CloseAll();
		}

		[Fact]
		public void AnEmptyWorldRankShowsSoAndAPlayerOutOfAGuildHasNoGuildEntry()
		{
			Player(false);
			ServeState(0u, 800u);
			Dictionary<RankeType, RankData[]> lists = new Dictionary<RankeType, RankData[]>();
			lists[RankeType.WorldBossGuildRank] = new[] { Entry(51UL, string.Empty, "Iron Wolves", 0u, 1000f) };
			ServeRanks(RankRpc, lists, null);
			Transform view = OpenView();
			WorldBossTab(view, 0).Click();
			GameHost.Frames();
			Transform world = view.Find("Main/RandomWorldBossFrame");

			Press(world, "RankDetail");
			Assert.Equal("Iron Wolves", Text(world, "RankPanel/ScrollView/WrapContent/Item0/Name"));
			// Out of a guild and with no own entry served, neither the own row nor OutOfRange
			// shows.
			Assert.False(Shown(world, "RankPanel/Rank"));
			Assert.False(Shown(world, "RankPanel/OutOfRange"));

			world.Find("RankPanel/TabTpl/ToggleFriend").GetComponent<XUICheckBox>().SetChecked(true);
			GameHost.Frames();
			// The first monster's friend tab asks WorldBossDamageRank1, for which no list is
			// served, so the empty text shows and the rows hide.
			Assert.Equal((uint)RankeType.WorldBossDamageRank1, GameHost.Server.LastSent<ClientQueryRankListArg>(RankRpc).RankType);
			Assert.True(Shown(world, "RankPanel/EmptyRank"));
			Assert.Equal("No one is ranked yet.", Text(world, "RankPanel/EmptyRank"));
			Assert.False(Shown(world, "RankPanel/ScrollView/WrapContent"));
			Press(world, "RankPanel/Close");
			Assert.False(Shown(world, "RankPanel"));
			CloseAll();
		}

		[Fact]
		public void TheServersRefusalsShowAsTipsAndChangeNothing()
		{
			Player();
			BossServer server = Serve();
			server.Rare.Add(Boss(RareScene2, 13012u, true));
			Transform view = OpenView();
			Click(view, "Main/TabList/Panel/Table/Leveltwo");
			// Set after the first fetch: the refused re-ask shows a tip and leaves the one stored
			// boss in place.
			server.Error = ErrorCode.ERR_FAILED;
			server.Rare.Clear();
			GameHost.Frames(40);
			Assert.Equal("The request failed.", GameHost.LastTip());
			Assert.Single(Doc.RareBossInfoList);

			// A state refusal shows the error code's string as a tip.
			GameHost.Server.Handle<GetWorldBossStateArg, GetWorldBossStateRes>(StateRpc, arg => new GetWorldBossStateRes { errorcode = ErrorCode.ERR_SYS_NOTOPEN });
			WorldBossTab(view, 0).Click();
			GameHost.Frames();
			Assert.Equal(XStringDefineProxy.GetString("ERR_SYS_NOTOPEN"), GameHost.LastTip());

			GameHost.Server.Handle<ClientQueryRankListArg, ClientQueryRankListRes>(RankRpc, arg => new ClientQueryRankListRes { ErrorCode = ErrorCode.ERR_FAILED, RankType = arg.RankType, RankList = new RankList() });
			int ranked = Doc.GetRankList(RankeType.RandomGuildBossGuildRank1).rankList.Count;
			// Asking with false sends sendPunishData 0; the refused reply leaves the stored guild
			// rank list as it was.
			Doc.ReqRankData(RankeType.RandomGuildBossGuildRank1, false);
			GameHost.Frames();
			Assert.Equal(0u, GameHost.Server.LastSent<ClientQueryRankListArg>(RankRpc).sendPunishData);
			Assert.Equal(ranked, Doc.GetRankList(RankeType.RandomGuildBossGuildRank1).rankList.Count);
			Assert.Null(Doc.GetRankList(RankeType.WorldBossGuildRank));
			CloseAll();
		}

		[Fact]
		public void EnteringASceneAsksForWhatItNeeds()
		{
			Player();
			BossServer server = Serve();
			List<RandomGuildBossArg> asked = new List<RandomGuildBossArg>();
			GameHost.Server.Handle<RandomGuildBossArg, RandomGuildBossRes>(GuildBossRpc, arg =>
			{
				asked.Add(arg);
				return new RandomGuildBossRes { errorcode = ErrorCode.ERR_SUCCESS, lefttime = 125u };
			});
			List<KeyValuePair<XSysDefine, EXStage>> cached = XSingleton<XUICacheMgr>.singleton.CachedUI;

			// the hall: the invitations
			int invites = server.Requests.Count;
			GameHost.EnterScene(Hall);
			// Entering the hall first asks for the invitations.
			Assert.Equal(RandomBossReqType.RandomBoss_TeamInviteListInfo, server.Requests[invites].request);

			// a world boss's scene out of a team: the view opens again back in the hall
			int cachedCount = cached.Count;
			// Out of a team, the world boss scene queues the random boss view to show again at the
			// hall, and sends no guild boss request.
			GameHost.EnterScene(13501u);
			Assert.Equal(cachedCount + 1, cached.Count);
			Assert.Equal(new KeyValuePair<XSysDefine, EXStage>(XSysDefine.Xsys_RandomBoss, EXStage.Hall), cached[cached.Count - 1]);
			Assert.Empty(asked);

			// the guild boss's scene: its time left
			XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID).bInTeam = true;
			cachedCount = cached.Count;
			// In a team, the guild boss scene queues nothing but asks its time left with request 2
			// and the scene id.
			GameHost.EnterScene(GuildScene1);
			Assert.Equal(cachedCount, cached.Count);
			Assert.Equal(2u, asked[0].request);
			Assert.Equal(GuildScene1, asked[0].sceneID);
			GameHost.Frames();
			// lefttime 125 is 2 minutes 5 seconds, shown as "2:05".
			Assert.Equal("2:05", BattleMain.singleton.uiBehaviour.m_LeftTime.GetText());
			XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID).bInTeam = false;
			GameHost.Server.RemoveHandler(GuildBossRpc);
			CloseAll();
		}

		[Fact]
		public void InABossBattleTheBosssInfoGoesToTheBattleRankView()
		{
			Player();
			BossServer server = Serve();
			// GuildScene1's boss is second in the list, so the HUD has to pick the boss by scene,
			// not by position.
			server.Guild.Add(Boss(GuildScene1 + 1u, 13022u, true, 50f, 1u, 0u, false, 4u));
			server.Guild.Add(Boss(GuildScene1, 13021u, true, 50f, 2u, 0u, false, 9u));
			server.Rare.Add(Boss(RareScene2, 13012u, true, 50f, 3u));
			ServeRanks(RankRpc, new Dictionary<RankeType, RankData[]>(), null);
			GameHost.EnterScene(GuildScene1);

			GameHost.Frames();
			Assert.Equal("9", Text(Hud("WorldBossRank"), "GuildCount"));
			Assert.Equal("2", Text(Hud("WorldBossRank"), "BattleNum"));
			// asked again each second: another member comes in
			server.Guild[1].guild_entercnt = 10u;
			GameHost.Frames(31);
			Assert.Equal("10", Text(Hud("WorldBossRank"), "GuildCount"));

			GameHost.EnterScene(RareScene2);
			GameHost.Frames();
			Assert.Equal("3", Text(Hud("WorldBossRank"), "BattleNum"));
			CloseAll();
		}

		[Fact]
		public void AMatesTeamPanelOffersToJoinAndAPlayerAloneMayDoBoth()
		{
			Player();
			BossServer server = Serve();
			// The player is a member, not the leader, with status 2, so his Dead sprite is the
			// leave icon.
			server.Self = Team(900UL, 61UL, Member(61UL, "Aria", 38u), Member(Me, "Hero", 40u, 2u));
			GameHost.EnterScene(RareScene1);
			Transform team = TeamPanel();

			Assert.False(Doc.IsLeader);
			Transform hero = Mate(team, "Hero");
			Assert.Equal("Leaveicon", hero.Find("Dead").GetComponent<XUISprite>().spriteName);
			Assert.True(Shown(hero, "BtnLeave"));
			Assert.False(Shown(Mate(team, "Aria"), "BtnKick"));
			Assert.False(Shown(team, "TeamPanel/Add"));
			Assert.True(Shown(team, "TeamPanel/Add (1)"));

			// Alone and leading, the player gets both Add buttons, no leave button and no Dead
			// sprite.
			server.Self = Team(902UL, Me, Member(Me, "Hero", 40u));
			team = TeamPanel(20);
			Assert.False(Shown(Mate(team, "Hero"), "BtnLeave"));
			Assert.False(Shown(Mate(team, "Hero"), "Dead"));
			Assert.True(Shown(team, "TeamPanel/Add"));
			Assert.True(Shown(team, "TeamPanel/Add (1)"));

			// out of a rare boss's scene the panel asks for no team
			GameHost.EnterScene(GuildScene1);
			int fetched = server.Requests.FindAll(r => r.request == RandomBossReqType.RandomBoss_TeamFetchSelfTeam).Count;
			TeamPanel();
			Assert.Equal(fetched, server.Requests.FindAll(r => r.request == RandomBossReqType.RandomBoss_TeamFetchSelfTeam).Count);
			CloseAll();
		}

		[Fact]
		public void ATeamChangeOfAnotherSceneOrOfThePlayerIsNotTold()
		{
			Player();
			GameHost.EnterScene(RareScene1);
			int tips = XSingleton<UiUtility>.singleton.SystemTips.Count;

			// Three changes that give no tip: one from another scene, one about the player
			// himself, and opertype 4.
			GameHost.Server.Push(new PtcM2C_RandomBossTeamChangeNtf().GetProtoType(), new RandomBossTeamChangeData { opertype = 1u, sceneid = RareScene2, roleid = 61UL, name = "Aria" });
			GameHost.Server.Push(new PtcM2C_RandomBossTeamChangeNtf().GetProtoType(), new RandomBossTeamChangeData { opertype = 2u, sceneid = RareScene1, roleid = Me, name = "Hero" });
			GameHost.Server.Push(new PtcM2C_RandomBossTeamChangeNtf().GetProtoType(), new RandomBossTeamChangeData { opertype = 4u, sceneid = RareScene1, roleid = 61UL, name = "Aria" });
			GameHost.Frames();

			Assert.Equal(tips, XSingleton<UiUtility>.singleton.SystemTips.Count);
			CloseAll();
		}
	}
}
