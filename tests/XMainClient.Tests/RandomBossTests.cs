using System;
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
using Xunit;

namespace XMainClient.Tests
{
	public class RandomBossTests
	{
		private static readonly uint BossRpc = new RpcC2M_RandomBossRequest().GetRpcType();

		private static readonly uint GuildBossRpc = new RpcC2M_RandomGuildBossReq().GetRpcType();

		private static readonly uint StateRpc = new RpcC2M_GetWorldBossStateNew().GetRpcType();

		private static readonly uint WorldRankRpc = new RpcC2M_QueryWorldBossRank().GetRpcType();

		private static readonly uint RankRpc = new RpcC2M_ClientQueryRankListNtf().GetRpcType();

		private static readonly uint InviteListRpc = new RpcC2M_TeamInviteListReqNew().GetRpcType();

		private static readonly uint EnterScene = new PtcC2G_EnterSceneReq().GetProtoType();

		private const ulong Me = 700001UL;

		private const uint Hall = 1u;

		// the world boss's scenes (its three monsters), the rare bosses' and the guild's (SceneList)
		private const uint WorldScene2 = 13502u;

		private const uint RareScene1 = 13511u;

		private const uint RareScene2 = 13512u;

		private const uint RareScene3 = 13513u;

		private const uint GuildScene1 = 13521u;

		private static GameObject _teamPanel;

		private static RandomBossTeamHandler _team;

		private static XWorldBossDamageRankHandler _rank;

		private static LevelRewardGuildBossHandler _guildReward;

		private static LevelRewardRareBossHandler _rareReward;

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
			public readonly List<RandomBossInfo> Rare = new List<RandomBossInfo>();

			public readonly List<RandomBossInfo> Guild = new List<RandomBossInfo>();

			public readonly List<RandombossTeamInfo> Teams = new List<RandombossTeamInfo>();

			public readonly List<RandombossInviteInfo> Invites = new List<RandombossInviteInfo>();

			public RandombossTeamInfo Self;

			public ErrorCode Error = ErrorCode.ERR_SUCCESS;

			public readonly List<RandomBossRequestArg> Requests = new List<RandomBossRequestArg>();

			public RandomBossRequestArg Last(RandomBossReqType type)
			{
				return Requests.FindLast(r => r.request == type);
			}
		}

		private static BossServer Serve()
		{
			BossServer server = new BossServer();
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
			List<GetWorldBossStateArg> requests = new List<GetWorldBossStateArg>();
			GameHost.Server.Handle<GetWorldBossStateArg, GetWorldBossStateRes>(StateRpc, arg =>
			{
				requests.Add(arg);
				return new GetWorldBossStateRes { errorcode = ErrorCode.ERR_SUCCESS, TimeLeft = timeLeft, BossHp = bossHp };
			});
			return requests;
		}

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
				if (lists.TryGetValue((RankeType)arg.RankType, out entries))
				{
					res.RankList.RankData.AddRange(entries);
				}
				if (mine != null)
				{
					res.RoleRankData = mine;
				}
				return res;
			});
		}

		private static RandomBossInfo Boss(uint scene, uint boss, bool canEnter, float hp = 50f, uint enterCount = 0u, uint nextRefresh = 0u, bool dead = false, uint guildEnterCount = 0u)
		{
			return new RandomBossInfo { sceneid = scene, bossid = boss, maxhp = 100f, currenthp = hp, canenter = canEnter, entercnt = enterCount, nextrefreshtime = nextRefresh, isdead = dead, guild_entercnt = guildEnterCount };
		}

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
			GameHost.Boot();
			XPlayerAttributes player = XSingleton<XAttributeMgr>.singleton.XPlayerData;
			player.RoleID = Me;
			player.Name = "Hero";
			player.Level = 40u;
			XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID).bInGuild = inGuild;
			XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID).bInTeam = false;
			XSingleton<XGameSysMgr>.singleton.OpenSystem((int)XSysDefine.XSys_RandBoss_WorldBoss);
			XSingleton<XGameSysMgr>.singleton.OpenSystem((int)XSysDefine.XSys_RandBoss_RareBoss);
			XSingleton<XGameSysMgr>.singleton.OpenSystem((int)XSysDefine.XSys_RandBoss_GuildBoss);
			XSingleton<XGameSysMgr>.singleton.OpenSystem((int)XSysDefine.XSys_Activity_WorldBoss);
			Enter(Hall);
		}

		private static void Enter(uint scene)
		{
			XSingleton<XScene>.singleton.SceneEnterTo(scene);
			GameHost.Frames();
		}

		// The random boss view opens; its tab of the world boss's second monster shows it.
		private static Transform OpenView()
		{
			View.SetVisible(false, true);
			View.SetVisible(true, true);
			GameHost.Frames();
			return View.uiBehaviour.transform;
		}

		private static void CloseAll()
		{
			View.SetVisible(false, true);
			InviteView.SetVisible(false, true);
			InvitedView.SetVisible(false, true);
			if (_team != null)
			{
				_team.SetVisible(false);
			}
			if (_rank != null)
			{
				_rank.SetVisible(false);
				Doc.RankHandler = null;
			}
			if (_guildReward != null)
			{
				_guildReward.SetVisible(false);
			}
			if (_rareReward != null)
			{
				_rareReward.SetVisible(false);
			}
			GameHost.Server.RemoveHandler(BossRpc);
			GameHost.Server.RemoveHandler(StateRpc);
			Enter(Hall);
		}

		// A tab of the world boss's monsters (0 to 2), under the world boss's tab.
		private static XUISprite WorldBossTab(Transform view, int index)
		{
			return GameHost.ActiveChildren(view.Find("Main/TabList/Panel/Table/LevelOne/ChildList"))[index].GetComponent<XUISprite>();
		}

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

		private static string Text(Transform t, string path)
		{
			return t.Find(path).GetComponent<XUILabel>().GetText();
		}

		private static bool Active(Transform t, string path)
		{
			return t.Find(path).gameObject.activeSelf;
		}

		// The item ids of the icons a drop grid shows, in order.
		private static List<ulong> Icons(Transform grid)
		{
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

		private static EnterSceneReq LastEnter()
		{
			return GameHost.Server.LastSent<EnterSceneReq>(EnterScene);
		}

		// Past the one-second wait between two enter requests.
		private static void WaitEnterCooldown()
		{
			GameHost.Frames(40);
		}

		[Fact]
		public void TheViewsHandlersShowWhatTheServerSendsForEachBoss()
		{
			Player();
			List<GetWorldBossStateArg> states = ServeState(0u, 800u);
			BossServer server = Serve();
			server.Rare.Add(Boss(RareScene1, 13011u, false, 100f, 1u, 0u, true));
			server.Rare.Add(Boss(RareScene2, 13012u, true, 25f, 2u));
			server.Guild.Add(Boss(GuildScene1, 13021u, true, 60f, 1u, 0u, false, 12u));
			Transform view = OpenView();

			Assert.Equal("Abyss Lord", Text(WorldBossTab(view, 1).transform, "T"));
			WorldBossTab(view, 1).Click();
			GameHost.Frames();
			Transform world = view.Find("Main/RandomWorldBossFrame");
			Assert.True(world.gameObject.activeSelf);
			Assert.Equal("Abyss Lord", Text(world, "LeftTime/12"));
			Assert.Equal("RandomBoss/wb_abysslord", world.Find("BossTexture").GetComponent<XUITexture>().texturePath);
			Assert.Equal("Open daily 19:30 - 20:00", Text(world, "LeftTime/sk"));
			Assert.Equal(WorldScene2, states[states.Count - 1].sceneid);
			Assert.True(Active(world, "LeftTime/Over"));
			Assert.Equal("The boss awaits its challengers.", Text(world, "LeftTime/Over"));

			Click(view, "Main/TabList/Panel/Table/Leveltwo");
			Transform rare = view.Find("Main/RandomRareBossFrame");
			Assert.True(rare.gameObject.activeSelf);
			Assert.False(world.gameObject.activeSelf);
			Assert.False(server.Last(RandomBossReqType.RandomBoss_FetchInfo).isguildboss);
			// the boss that can be entered comes first
			Assert.Equal("Ember Golem", Text(rare, "BossInfo/BossInfo/Name"));
			Assert.Equal("25%", Text(rare, "BossInfo/BossInfo/BloodStrip/Value"));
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
			Assert.Equal("1/3", Text(guild, "GuildBossInfo/Info/Value"));
			Assert.Equal("12/30", Text(guild, "GuildBossInfo/Info/Value1"));
			Assert.False(Active(guild, "GuildBossInfo1"));
			CloseAll();
		}
	}
}
