/*
 * Drives the battle pass through its dialogs against a fake server. Serve builds a PassServer
 * holding the player's pass state and registers handlers for six pass RPCs that answer from that
 * state and change it. A test steers later replies by editing its fields (Level, Exp, Week,
 * Season, Error, Tasks). EnterHallAndOpen unloads the dialog, resets the client's season, enters
 * the hall and taps the HUD icon, running frames after each step so replies arrive. Helpers find
 * tabs, book rows and task rows by their paths. Tests check labels, shown flags, tips and what the
 * client sent, through CountSent and LastSent.
 */
using System.Collections.Generic;
using System.Linq;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;
using static XMainClient.Tests.GameHost;

namespace XMainClient.Tests
{
	public class BattlePassTests
	{
		/// <summary>
		/// Each RPC type id comes from a fresh RPC object, so handlers and CountSent/LastSent use
		/// the same ids the client sends with.
		/// </summary>
		private static readonly uint InfoType = new RpcC2G_BattlePassInfo().GetRpcType();

		private static readonly uint TaskType = new RpcC2G_BattlePassTask().GetRpcType();

		private static readonly uint TakeRewardType = new RpcC2G_BattlePassTakeReward().GetRpcType();

		private static readonly uint TakeTaskRewardType = new RpcC2G_BattlePassTakeTaskReward().GetRpcType();

		private static readonly uint BuyLevelType = new RpcC2G_BattlePassBuyLevel().GetRpcType();

		private static readonly uint BuyPassType = new RpcC2G_BattlePassBuyPass().GetRpcType();

		// 2026.01.05 and 2026.03.01, at noon UTC: the same days in any time zone.
		private const uint SeasonStart = 1767614400u;

		private const uint SeasonEnd = 1772366400u;

		private static XBattlePassDocument Doc
		{
			get
			{
				return XBattlePassDocument.Doc;
			}
		}

		private static BattlePassBookHandler Book
		{
			get
			{
				return BattlePassDlg.singleton._battlePassBookHandler;
			}
		}

		// The server's battle pass for the player, which its handlers answer from: a task's id tells
		// its kind (1xxx daily, 2xxx weekly, 3xxx season); its state is {status, progress}.
		private class PassServer
		{
			/// <summary>
			/// Level 2 with 300 of 1000 exp is what the book is expected to show as "2", "300/1000"
			/// and a bar at 0.3.
			/// </summary>
			public uint Level = 2;

			public uint Exp = 300;

			public uint Week = 1;

			public uint Season = 1;

			public BattlePassType Type = BattlePassType.kBattlePass_Free;

			public ErrorCode Error = ErrorCode.ERR_SUCCESS;

			public ErrorCode InfoError = ErrorCode.ERR_SUCCESS;

			public readonly List<uint> Taken = new List<uint>();

			/// <summary>
			/// The state values, as the tests read them: 0 is under way, 1 is finished but not
			/// taken (its button shows), and 2 is taken (Fetched). With these values, daily 1002
			/// and season 3002 are finished, which lights their red points, and daily 1001 is
			/// taken.
			/// </summary>
			public readonly Dictionary<uint, uint[]> Tasks = new Dictionary<uint, uint[]>
			{
				{ 1001, new uint[] { 2, 1 } },
				{ 1002, new uint[] { 1, 3 } },
				{ 1003, new uint[] { 0, 0 } },
				{ 2001, new uint[] { 0, 2 } },
				{ 3001, new uint[] { 0, 12 } },
				{ 3002, new uint[] { 1, 10 } },
				{ 3003, new uint[] { 0, 0 } }
			};
		}

		private static PassServer Serve()
		{
			PassServer pass = new PassServer();
			// Every info reply carries the current fields, so a change made between requests shows
			// at the next request.
			GameHost.Server.Handle<BattlePassInfoArg, BattlePassInfoRes>(InfoType, arg =>
			{
				BattlePassInfoRes res = new BattlePassInfoRes();
				res.error_code = pass.InfoError;
				res.level = pass.Level;
				res.exp = pass.Exp;
				res.week = pass.Week;
				res.season_id = pass.Season;
				res.battle_pass_type = pass.Type;
				res.start_time = SeasonStart;
				res.end_time = SeasonEnd;
				res.reward_list.AddRange(pass.Taken);
				return res;
			});
			GameHost.Server.Handle<BattlePassTaskArg, BattlePassTaskRes>(TaskType, arg =>
			{
				BattlePassTaskRes res = new BattlePassTaskRes();
				res.error_code = ErrorCode.ERR_SUCCESS;
				res.exp = pass.Exp;
				foreach (KeyValuePair<uint, uint[]> task in pass.Tasks)
				{
					// Integer division picks the task kind from the id. For example, 1002 / 1000 =
					// 1 (daily), 2001 / 1000 = 2 (weekly) and 3001 / 1000 = 3 (season).
					if (task.Key / 1000 == arg.type)
					{
						TALNEVEX.BattlePassTaskData data = new TALNEVEX.BattlePassTaskData();
						data.task_id = task.Key;
						data.status = task.Value[0];
						data.progress = task.Value[1];
						res.task_info.Add(data);
					}
				}
				return res;
			});
			GameHost.Server.Handle<BattlePassTakeRewardArg, BattlePassTakeRewardRes>(TakeRewardType, arg =>
			{
				BattlePassTakeRewardRes res = new BattlePassTakeRewardRes();
				res.error_code = pass.Error;
				// A reward is recorded as taken only on success. With Error set, the next info
				// reply still lists the reward as takeable.
				if (pass.Error == ErrorCode.ERR_SUCCESS)
				{
					pass.Taken.Add(arg.reward_id);
				}
				return res;
			});
			GameHost.Server.Handle<BattlePassTakeTaskRewardArg, BattlePassTakeTaskRewardRes>(TakeTaskRewardType, arg =>
			{
				// the task's 150 exp: a level each 1000
				pass.Tasks[arg.task_id][0] = 2;
				pass.Exp += 150;
				pass.Level += pass.Exp / 1000;
				pass.Exp %= 1000;
				BattlePassTakeTaskRewardRes res = new BattlePassTakeTaskRewardRes();
				res.error_code = ErrorCode.ERR_SUCCESS;
				return res;
			});
			GameHost.Server.Handle<BattlePassBuyLevelArg, BattlePassBuyLevelRes>(BuyLevelType, arg =>
			{
				// The request carries the target level, not a number of levels to add. Buying two
				// levels from level 2 sends 4.
				pass.Level = arg.level;
				BattlePassBuyLevelRes res = new BattlePassBuyLevelRes();
				res.error_code = ErrorCode.ERR_SUCCESS;
				return res;
			});
			GameHost.Server.Handle<BattlePassBuyPassArg, BattlePassBuyPassRes>(BuyPassType, arg =>
			{
				// The type becomes Gold before Error is read, so the stored type changes whatever
				// error the reply carries.
				pass.Type = BattlePassType.kBattlePass_Gold;
				BattlePassBuyPassRes res = new BattlePassBuyPassRes();
				res.error_code = pass.Error;
				return res;
			});
			return pass;
		}

		// The player comes into the hall, where the pass and its tasks are asked for, then opens the
		// pass. The client starts the season afresh, and the dialog is made anew.
		private static void EnterHallAndOpen()
		{
			// Unloading makes the dialog build anew, and the season reset makes the client treat
			// the season as new, so each test starts from the same state.
			BattlePassDlg.singleton.UnLoad();
			Doc.Season = 0;
			GameHost.EnterScene(XSingleton<XSceneMgr>.singleton.GetSceneIDByType(SceneType.SCENE_HALL));
			// Lets the hall's own info and task requests be answered before the icon is tapped.
			GameHost.Frames();
			TapHudIcon();
			GameHost.Frames();
		}

		// The server has opened the pass; the player taps its HUD icon, which asks the server first.
		private static void TapHudIcon()
		{
			GameHost.TapSysIcon(XSysDefine.XSys_BattlePass);
			GameHost.Frames();
		}

		private static XUICheckBox Tab(BattlePassEnum tab)
		{
			// Only active tab objects are scanned, so a tab that is not shown gives null. The
			// competition test relies on this.
			foreach (Transform t in GameHost.ActiveChildren(BattlePassDlg.singleton.uiBehaviour.m_tabParent))
			{
				XUICheckBox box = t.Find("Bg").GetComponent<XUICheckBox>();
				if (box.ID == (ulong)tab)
				{
					return box;
				}
			}
			return null;
		}

		/// <summary>
		/// Rows are named Item&lt;index&gt; under the wrap content's grid.
		/// </summary>
		private static Transform BookRow(int index)
		{
			return Book.transform.Find("Right/middle/ScrollView/Grid/Item" + index);
		}

		private static int BookRows()
		{
			// Counts the wrap content's data rows rather than its item objects, so the test sees
			// the season's level count.
			return Book.transform.Find("Right/middle/ScrollView/Grid").GetComponent<XUIWrapContent>().contentCount;
		}


		[Fact]
		public void OpeningThePassAsksTheServerAndShowsTheBookWithTheTakeableRewardsMarked()
		{
			Serve();
			BattlePassDlg.singleton.UnLoad();
			Doc.Season = 0;
			// Baseline counts are taken because the server's tallies keep what earlier tests sent.
			int infos = GameHost.Server.CountSent(InfoType);
			int tasks = GameHost.Server.CountSent(TaskType);

			// the hall asks for the pass and the daily, weekly and season tasks, for the red points
			GameHost.EnterScene(XSingleton<XSceneMgr>.singleton.GetSceneIDByType(SceneType.SCENE_HALL));
			GameHost.Frames();
			Assert.Equal(infos + 1, GameHost.Server.CountSent(InfoType));
			// The hall sends one info request and three task requests: daily, weekly and season.
			Assert.Equal(tasks + 3, GameHost.Server.CountSent(TaskType));
			Assert.True(Doc.DailyTaskRedPoint);
			Assert.True(Doc.SeasonTaskRedPoint);

			// the icon asks, and the book asks again as it opens
			TapHudIcon();
			GameHost.Frames();
			// The icon sends one info request and the book sends another as it opens, which adds 2
			// to the earlier 1, for 3.
			Assert.Equal(infos + 3, GameHost.Server.CountSent(InfoType));
			Assert.True(Book.IsVisible());
			Transform top = Book.transform.Find("Right/Top");
			Assert.Equal("2", Text(top, "lv_num"));
			Assert.Equal("300/1000", Text(top, "jifen"));
			Assert.Equal(0.3f, top.Find("ProgressBar").GetComponent<XUIProgress>().value, 3);
			Assert.Equal("2026.01.05-2026.03.01", Text(top, "timeBg/Label"));
			Assert.Equal("Dragon Knight", Text(Book.transform, "Left/title/name"));
			// the season's four levels, a free reward on top and a gold one below
			Assert.Equal(4, BookRows());
			Assert.Equal("Lv.1", Text(BookRow(0), "titleBg/rank_select"));
			Assert.False(Shown(BookRow(2), "top"));
			Assert.True(Shown(BookRow(2), "bottom"));
			// up to level 2 the free rewards are takeable; the gold ones are locked on a free pass
			Assert.True(Shown(BookRow(0), "top/fx1"));
			Assert.False(Shown(BookRow(0), "top/lock"));
			Assert.True(Shown(BookRow(1), "top/fx1"));
			Assert.True(Shown(BookRow(0), "bottom/lock"));
			Assert.True(Shown(BookRow(3), "top/lock"));
			Assert.True(Shown(BookRow(1), "fx"));
			Assert.True(Shown(Book.transform, "Right/middle/leftbook/book2/lock"));
			// An untaken reward's icon carries the reward id (101), not its item's id.
			Assert.Equal(101ul, BookRow(0).Find("top/Icon").GetComponent<XUISprite>().ID);
			Assert.True(Tab(BattlePassEnum.Book).transform.Find("RedPoint").gameObject.activeSelf);
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheTabsSwitchBetweenTheBookTheTasksAndTheCompetition()
		{
			Serve();
			EnterHallAndOpen();
			BattlePassDlg dlg = BattlePassDlg.singleton;
			Assert.Equal(3, GameHost.ActiveChildren(dlg.uiBehaviour.m_tabParent).Count);
			Assert.Equal("Competition", Text(Tab(BattlePassEnum.Competition).transform, "TextLabel"));

			Tab(BattlePassEnum.Task).SetChecked(true);
			GameHost.Frames();
			Assert.True(dlg._battlePassTaskHandler.IsVisible());
			Assert.False(Book.IsVisible());
			// Opening the Task tab asks for the daily tasks, and the Competition tab asks for the
			// season tasks.
			Assert.Equal((uint)BattlePassTaskEnum.Daily, GameHost.Server.LastSent<BattlePassTaskArg>(TaskType).type);

			Tab(BattlePassEnum.Competition).SetChecked(true);
			GameHost.Frames();
			Assert.True(dlg._battlePassCompetitionHandler.IsVisible());
			Assert.False(dlg._battlePassTaskHandler.IsVisible());
			Assert.Equal((uint)BattlePassTaskEnum.Season, GameHost.Server.LastSent<BattlePassTaskArg>(TaskType).type);

			Tab(BattlePassEnum.Book).SetChecked(true);
			Assert.True(Book.IsVisible());
			Assert.False(dlg._battlePassCompetitionHandler.IsVisible());
			dlg.SetVisible(false, true);
		}

		[Fact]
		public void WithoutTheSeasonCompetitionThePassHasNoCompetitionTab()
		{
			Serve();
			BattlePassDlg.singleton.UnLoad();
			// A zero here is expected to drop the Competition tab and leave its handler unmade.
			Doc.BattlePassSeasonOpen = 0;
			try
			{
				EnterHallAndOpen();

				Assert.Equal(2, GameHost.ActiveChildren(BattlePassDlg.singleton.uiBehaviour.m_tabParent).Count);
				Assert.Null(Tab(BattlePassEnum.Competition));
				Assert.Null(BattlePassDlg.singleton._battlePassCompetitionHandler);
				BattlePassDlg.singleton.UnLoad();
			}
			finally
			{
				// Restored from the global config because Doc is shared. Without this, later tests
				// would run without the Competition tab.
				Doc.BattlePassSeasonOpen = XSingleton<XGlobalConfig>.singleton.GetInt("BattlePassSeasonOpen");
			}
		}

		[Fact]
		public void TheTaskTabListsTheTasksAndAFinishedTasksRewardBringsTheNewExpAndLevel()
		{
			PassServer pass = Serve();
			// Exp is put at 900, so the 150 from the task reward crosses into the next level.
			pass.Exp = 900;
			EnterHallAndOpen();
			Tab(BattlePassEnum.Task).SetChecked(true);
			GameHost.Frames();
			Transform panel = BattlePassDlg.singleton._battlePassTaskHandler.transform;

			// the finished task first, then those under way, the taken one last
			Transform list = panel.Find("Right/ScrollView/WrapContent");
			Assert.Equal(3, GameHost.ActiveChildren(list).Count);
			Transform finished = list.Find("Item0");
			Assert.Equal("Fight 3 cross-server guild battles", Text(finished, "Title"));
			Assert.Equal("3/3", Text(finished, "num"));
			Assert.True(Shown(finished, "btn"));
			Assert.Equal("Take the daily gift", Text(list.Find("Item1"), "Title"));
			Assert.False(Shown(list.Find("Item1"), "num"));
			Assert.Equal("In progress", Text(list.Find("Item1"), "LinkTo"));
			Assert.True(Shown(list.Find("Item2"), "Fetched"));
			// its rewards, then the pass exp it gives
			Assert.Equal(7ul, finished.Find("Grid/ItemTpl2/Icon").GetComponent<XUISprite>().ID);
			Assert.Equal("150", Text(finished, "Grid/ItemTpl3/Num"));
			Assert.False(Shown(finished, "Grid/ItemTpl4"));
			Assert.Equal("900/1000", Text(panel, "Left/icon/num"));

			((XUIButton)finished.Find("btn").GetComponent<XUIButton>()).Click();
			GameHost.Frames(2);

			// After the take, the server holds level 3 with 50 exp. The taken task is expected to
			// drop to the last row, showing Fetched with no button.
			Assert.Equal(1002u, GameHost.Server.LastSent<BattlePassTakeTaskRewardArg>(TakeTaskRewardType).task_id);
			Assert.Equal("50/1000", Text(panel, "Left/icon/num"));
			Assert.Equal("Fight 3 cross-server guild battles", Text(list.Find("Item2"), "Title"));
			Assert.True(Shown(list.Find("Item2"), "Fetched"));
			Assert.False(Shown(list.Find("Item2"), "btn"));
			Tab(BattlePassEnum.Book).SetChecked(true);
			GameHost.Frames();
			Assert.Equal("3", Text(Book.transform, "Right/Top/lv_num"));
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TakingALevelsRewardMarksItTakenAndARisenLevelUnlocksTheNext()
		{
			PassServer pass = Serve();
			EnterHallAndOpen();

			BookRow(0).Find("top/Icon").GetComponent<XUISprite>().Click();
			// The level is raised before the frames run, so any info asked for during them answers
			// level 4. The book then shows that level and unlocks row 3.
			pass.Level = 4;
			GameHost.Frames(2);

			Assert.Equal(101u, GameHost.Server.LastSent<BattlePassTakeRewardArg>(TakeRewardType).reward_id);
			Assert.True(Shown(BookRow(0), "top/ylq"));
			Assert.False(Shown(BookRow(0), "top/fx1"));
			// the taken reward's icon now shows its item
			Assert.Equal(1ul, BookRow(0).Find("top/Icon").GetComponent<XUISprite>().ID);
			Assert.Equal("4", Text(Book.transform, "Right/Top/lv_num"));
			Assert.False(Shown(BookRow(3), "top/lock"));
			Assert.True(Shown(BookRow(3), "top/fx1"));
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void LevelsAreBoughtWithTheCostShownAndTooFewCoinsBuyNothing()
		{
			PassServer pass = Serve();
			EnterHallAndOpen();
			// With 350 coins at 100 per level, 3 levels are affordable, but the season tops out at
			// 4. The count stops at 2, and the total reads 2 × 100 = 200.
			XSingleton<XGame>.singleton.Doc.XBagDoc.SetVirtualItem(XSingleton<XGlobalConfig>.singleton.GetInt("BattlePassBuyExpItem"), 350);

			Book.transform.Find("Right/Top/AddBtn").GetComponent<XUIButton>().Click();

			BattlePassLevelUpView view = BattlePassLevelUpView.singleton;
			Assert.True(view.IsVisible());
			Assert.Equal("100", view.uiBehaviour.m_UnitPrice.GetText());
			Assert.Equal("100", view.uiBehaviour.m_TotalPrice.GetText());
			// 350 coins buy 3 levels, but the season has only 2 above level 2
			Transform count = view.uiBehaviour.transform.Find("Detail/SellSuccess/Grid/Free");
			count.Find("Add").GetComponent<XUIButton>().Click();
			count.Find("Add").GetComponent<XUIButton>().Click();
			Assert.Equal("2", Text(count, "Label"));
			Assert.Equal("200", view.uiBehaviour.m_TotalPrice.GetText());

			((XUIButton)view.uiBehaviour.m_BuyButton).Click();
			GameHost.Frames(2);

			Assert.Equal(4u, GameHost.Server.LastSent<BattlePassBuyLevelArg>(BuyLevelType).level);
			Assert.False(view.IsVisible());
			Assert.Equal("4", Text(Book.transform, "Right/Top/lv_num"));

			// at the top level no level is for sale
			Book.transform.Find("Right/Top/AddBtn").GetComponent<XUIButton>().Click();
			Assert.False(view.IsVisible());
			// At level 4, the top of the season, the add button raises no view and tips instead.
			Assert.Equal("The pass is at its top level.", GameHost.LastTip());

			// 50 coins buy no level: the count stays 0, and buying sends nothing
			pass.Level = 2;
			Doc.FetchBookInfo();
			GameHost.Frames();
			XSingleton<XGame>.singleton.Doc.XBagDoc.SetVirtualItem(XSingleton<XGlobalConfig>.singleton.GetInt("BattlePassBuyExpItem"), 50);
			int bought = GameHost.Server.CountSent(BuyLevelType);
			Book.transform.Find("Right/Top/AddBtn").GetComponent<XUIButton>().Click();
			Assert.Equal("0", Text(count, "Label"));
			((XUIButton)view.uiBehaviour.m_BuyButton).Click();
			GameHost.Frames();
			// An unchanged count shows that buying 0 levels sent nothing.
			Assert.Equal(bought, GameHost.Server.CountSent(BuyLevelType));
			view.SetVisible(false, true);
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheGoldPassIsBoughtOnceTheModalDialogConfirmsItsPrice()
		{
			PassServer pass = Serve();
			EnterHallAndOpen();

			Book.transform.Find("Right/Btn").GetComponent<XUIButton>().Click();

			BattlePassBuyView buy = BattlePassBuyView.singleton;
			Assert.True(buy.IsVisible());
			// The two pass prices shown. The right button offers the 1280 one.
			Assert.Equal("680", buy.uiBehaviour.m_LabelL.GetText());
			Assert.Equal("1280", buy.uiBehaviour.m_LabelR.GetText());

			((XUIButton)buy.uiBehaviour.m_BtnR).Click();

			Assert.True(ModalDlg.singleton.IsVisible());
			Assert.Equal("Unlock the gold pass for [sp=ItemIconSmall|icon_dragoncoin_s]1280?", ModalDlg.singleton.uiBehaviour.m_Content.GetText());
			((XUIButton)ModalDlg.singleton.uiBehaviour.m_OKButton).Click();
			GameHost.Frames(2);

			Assert.False(ModalDlg.singleton.IsVisible());
			// The 1280 option is expected to send pass config id 2.
			Assert.Equal(2u, GameHost.Server.LastSent<BattlePassBuyPassArg>(BuyPassType).pass_cfg_id);
			Assert.False(buy.IsVisible());
			Assert.Equal(BattlePassType.kBattlePass_Gold, Doc.Type);
			Assert.False(Shown(Book.transform, "Right/Btn"));
			Assert.False(Shown(Book.transform, "Right/middle/leftbook/book2/lock"));
			// On the gold pass, row 0's gold reward becomes takeable at level 2, while row 3's
			// stays locked until level 4.
			Assert.True(Shown(BookRow(0), "bottom/fx1"));
			Assert.True(Shown(BookRow(3), "bottom/lock"));
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheCompetitionTabShowsTheSeasonTasksTheServerSendsByWeek()
		{
			Serve();
			EnterHallAndOpen();

			Tab(BattlePassEnum.Competition).SetChecked(true);
			GameHost.Frames();

			Transform panel = BattlePassDlg.singleton._battlePassCompetitionHandler.transform;
			Transform weeks = panel.Find("Right/ScrollView/Grid");
			List<Transform> weekTabs = GameHost.ActiveChildren(weeks);
			// Two week tabs, matching MaxWeek 2. Week 2 is locked because the server reports week
			// 1.
			Assert.Equal(2, weekTabs.Count);
			Assert.Equal("Week 1", Text(weekTabs[0], "nameBg/name"));
			Assert.True(weekTabs[0].GetComponent<XUICheckBox>().bChecked);
			// week 2 has not begun: locked, and not to be chosen
			Assert.True(Shown(weekTabs[1], "lock"));
			// Checking a locked week is expected to be refused, so it stays unchecked.
			weekTabs[1].GetComponent<XUICheckBox>().SetChecked(true);
			Assert.False(weekTabs[1].GetComponent<XUICheckBox>().bChecked);

			Transform list = panel.Find("Right/TaskList/WrapContent");
			// Of the three season tasks the server sends, two rows show for week 1. The finished
			// one (3002) comes first with its button.
			Assert.Equal(2, GameHost.ActiveChildren(list).Count);
			Assert.Equal("Clear 10 dragon nests", Text(list.Find("Item0"), "Title"));
			Assert.True(Shown(list.Find("Item0"), "btn"));
			Assert.Equal("Reach level 30", Text(list.Find("Item1"), "Title"));
			Assert.Equal("12/30", Text(list.Find("Item1"), "num"));
			Assert.True(Doc.SeasonTaskRedPoint);
			Assert.True(Tab(BattlePassEnum.Competition).transform.Find("RedPoint").gameObject.activeSelf);
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheBattlePassRankListReadsEachRolesPassLevel()
		{
			RankList list = new RankList();
			RankData first = new RankData();
			first.RoleId = 77;
			first.RoleName = "Aria";
			first.Rank = 0;
			first.profession = 2;
			first.battle_pass = new BattlePassRankData();
			first.battle_pass.level = 36;
			list.RankData.Add(first);
			RankData second = new RankData();
			second.RoleId = 78;
			second.RoleName = "Lumi";
			second.Rank = 1;
			list.RankData.Add(second);
			XBattlePassRankList rank = new XBattlePassRankList();

			// Ranks are built straight from the list, with no server. A role without battle_pass
			// data is expected to give level 0.
			XRankDocument.ProcessRankListData(list, rank);

			Assert.Equal(XRankType.XBattlepassRank, rank.type);
			XBattlePassRankInfo top = (XBattlePassRankInfo)rank.rankList[0];
			Assert.Equal("Aria", top.name);
			Assert.Equal(77ul, top.id);
			Assert.Equal(2u, top.profession);
			Assert.Equal(36u, top.level);
			Assert.Equal(0u, ((XBattlePassRankInfo)rank.rankList[1]).level);
		}

		[Fact]
		public void AnErrorCodeFromTheServerShowsAsATip()
		{
			PassServer pass = Serve();
			EnterHallAndOpen();
			// The error is set only after opening, so the opening requests succeed and only the
			// take fails.
			pass.Error = ErrorCode.ERR_ITEM_NOT_ENOUGH;

			BookRow(0).Find("top/Icon").GetComponent<XUISprite>().Click();
			GameHost.Frames();

			Assert.Equal("Not enough items.", GameHost.LastTip());
			// The failed take leaves the reward untaken, so it still shows as takeable.
			Assert.True(Shown(BookRow(0), "top/fx1"));
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void ThePassInfosErrorsTipOnlyWhenThePlayerAsked()
		{
			PassServer pass = Serve();
			pass.InfoError = ErrorCode.ERR_SYS_NOTOPEN;
			// Replaces the task handler so daily requests answer an invalid request and every
			// other kind answers a plain failure.
			GameHost.Server.Handle<BattlePassTaskArg, BattlePassTaskRes>(TaskType, arg =>
			{
				BattlePassTaskRes res = new BattlePassTaskRes();
				res.error_code = arg.type == (uint)BattlePassTaskEnum.Daily ? ErrorCode.ERR_INVALID_REQUEST : ErrorCode.ERR_FAILED;
				return res;
			});
			List<string> tips = XSingleton<UiUtility>.singleton.SystemTips;
			int before = tips.Count;

			// the hall's asking, for the red points, is quiet
			GameHost.EnterScene(XSingleton<XSceneMgr>.singleton.GetSceneIDByType(SceneType.SCENE_HALL));
			GameHost.Frames();
			Assert.Equal(before, tips.Count);

			// the player taps the pass's icon; once it opens, its Task tab (daily) and the Weekly tab
			TapHudIcon();
			// The first tap meets the info error and is expected to tip. The second tap succeeds
			// and opens the pass.
			pass.InfoError = ErrorCode.ERR_SUCCESS;
			TapHudIcon();
			GameHost.Frames();
			Tab(BattlePassEnum.Task).SetChecked(true);
			GameHost.Frames();
			// Tab copies carry the "(Clone)" suffix that Instantiate adds, so the weekly tab is
			// found by that name and its label.
			Transform weekly = GameHost.ActiveChildren(BattlePassDlg.singleton._battlePassTaskHandler.transform.Find("Right")).Find(t => t.name == "TabTpl(Clone)" && Text(t, "bg/TextLabel") == "Weekly");
			weekly.Find("bg").GetComponent<XUICheckBox>().SetChecked(true);
			GameHost.Frames();

			// an invalid request is not told (the Task tab may first show the weekly tasks last shown)
			Assert.Equal(new[] { "The battle pass is not open yet.", "The request failed." }, tips.GetRange(before, tips.Count - before).Distinct());
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void AskingOnlyOpensThePassOnceItsSeasonWeekHasBegun()
		{
			PassServer pass = Serve();
			BattlePassDlg.singleton.UnLoad();
			// Week 0 means the season's first week has not begun, so tapping is expected to refuse
			// with a tip. TapHudIcon runs a frame itself, so the reply has arrived by the first
			// assert.
			pass.Week = 0;
			GameHost.EnterScene(XSingleton<XSceneMgr>.singleton.GetSceneIDByType(SceneType.SCENE_HALL));

			TapHudIcon();

			Assert.False(BattlePassDlg.singleton.IsVisible());
			Assert.Equal("The battle pass is not open yet.", GameHost.LastTip());

			pass.Week = 1;
			TapHudIcon();
			GameHost.Frames();

			Assert.True(BattlePassDlg.singleton.IsVisible());
			Assert.True(Book.IsVisible());
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheBookHoldsOnlyTheSeasonsRowsAndShowsItsNextBigReward()
		{
			PassServer pass = Serve();
			EnterHallAndOpen();

			Transform special = Book.transform.Find("Right/middle/rightbook");
			// The right-hand page shows the season's next big reward, at level 4, the season's top
			// level.
			Assert.Equal("Lv.4", Text(special, "titleBg/rank"));
			Assert.Equal(4u, Doc.MaxLevel);
			Assert.Equal(2u, Doc.MaxWeek);

			pass.Season = 2;
			// The true argument asks for the book again after the season changes to 2, which has a
			// single level.
			Doc.FetchBookInfo(true);
			GameHost.Frames();

			// season 2 has one free reward at level 1; its gold slot is empty
			Assert.Equal(1u, Doc.MaxLevel);
			Assert.Equal(1, BookRows());
			Assert.True(Shown(BookRow(0), "top"));
			Assert.False(Shown(BookRow(0), "bottom"));
			Assert.Equal(201ul, BookRow(0).Find("top/Icon").GetComponent<XUISprite>().ID);
			Assert.Single(Doc.BattlePassDisplayList);
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TasksSortFinishedFirstAndTheDailyProgressCountsAllButOne()
		{
			PassServer pass = Serve();
			// Asks the document directly, with no dialog, and reads its sorted task list and daily
			// progress.
			Doc.ReqTaskInfo(BattlePassTaskEnum.Daily);
			GameHost.Frames();

			Assert.Equal(new uint[] { 1002, 1003, 1001 }, Doc.TargetTaskList.ConvertAll(t => t.Id).ToArray());
			// The test expects the progress to count out of all daily tasks but one: 3 - 1 = 2.
			// With 1001 taken and 1002 finished, it expects "(Completed)".
			Assert.Equal("(Completed)", Doc.currDailyProgress);
			Assert.True(Doc.DailyTaskRedPoint);

			// Now only 1002 is taken, so the order becomes 1001, 1003, 1002, and the progress
			// becomes "(1/2)". With no finished but untaken task left, the red point goes out.
			pass.Tasks[1002][0] = 2;
			pass.Tasks[1003][0] = 0;
			pass.Tasks[1001][0] = 0;
			Doc.ReqTaskInfo(BattlePassTaskEnum.Daily);
			GameHost.Frames();

			Assert.Equal(new uint[] { 1001, 1003, 1002 }, Doc.TargetTaskList.ConvertAll(t => t.Id).ToArray());
			Assert.Equal("(1/2)", Doc.currDailyProgress);
			Assert.False(Doc.DailyTaskRedPoint);
		}

		[Fact]
		public void AnUnfinishedTasksLinkTellsWhenItsSystemOpens()
		{
			PassServer pass = Serve();
			// Task 1002 is put back under way and its system closed, so its link reads "Go" and
			// clicking it only tips the opening level.
			pass.Tasks[1002][0] = 0;
			XSingleton<XGameSysMgr>.singleton.CloseSystem((int)XSysDefine.XSys_CrossGVG);
			EnterHallAndOpen();
			Transform dungeons = TaskRow("Fight 3 cross-server guild battles");

			Assert.Equal("Go", Text(dungeons, "LinkTo"));
			dungeons.Find("LinkTo").GetComponent<XUILabel>().Click();

			Assert.Equal("Opens at level 50.", GameHost.LastTip());
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void AnUnfinishedTasksGoShowsItsOpenSystem()
		{
			PassServer pass = Serve();
			// 1004 / 1000 = 1 adds a fourth daily task. Season task 3002 is put under way so its
			// row shows a Go link.
			pass.Tasks[1004] = new uint[] { 0, 0 };
			pass.Tasks[3002][0] = 0;
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_GameMall_Gacha);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_DragonNest_TopRune);
			EnterHallAndOpen();

			TaskRow("Draw once in the gacha").Find("LinkTo").GetComponent<XUILabel>().Click();

			Assert.True(GameMallDlg.singleton.IsVisible());
			GameMallDlg.singleton.SetVisible(false, true);

			// a season task's Go, on the competition tab: the dragon nests' task shows their runes
			Tab(BattlePassEnum.Competition).SetChecked(true);
			GameHost.Frames();
			Transform nests = BattlePassDlg.singleton._battlePassCompetitionHandler.transform.Find("Right/TaskList/WrapContent/Item1");
			Assert.Equal("Clear 10 dragon nests", Text(nests, "Title"));
			nests.Find("LinkTo").GetComponent<XUILabel>().Click();
			Assert.True(XDragonNestTopRuneView.singleton.IsVisible());
			XDragonNestTopRuneView.singleton.SetVisible(false, true);
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void AFinishedTaskLightsThePassOnTheHudAndTakingItsRewardPutsItOut()
		{
			PassServer pass = Serve();
			// Rewards 101 and 103 are marked taken and 3002 under way, which leaves finished daily
			// 1002 as the HUD red point's cause. Taking 1002 must then put the point out.
			pass.Taken.AddRange(new uint[] { 101, 103 });
			pass.Tasks[3002][0] = 0;
			EnterHallAndOpen();
			Transform hud = XMainInterface.singleton.uiBehaviour.m_SysGrid;
			Assert.True(Shown(hud, "XSys_BattlePass/RedPoint"));

			TaskRow("Fight 3 cross-server guild battles").Find("btn").GetComponent<XUIButton>().Click();
			GameHost.Frames(2);

			Assert.False(Shown(hud, "XSys_BattlePass/RedPoint"));
			BattlePassDlg.singleton.SetVisible(false, true);
			XMainInterface.singleton.SetVisible(false, true);
		}

		[Fact]
		public void ReopeningThePassShowsTheBookAndAsksForItAndFromTheDailyTaskFollowTheTasks()
		{
			Serve();
			EnterHallAndOpen();
			Tab(BattlePassEnum.Task).SetChecked(true);
			BattlePassDlg.singleton.SetVisible(false, true);
			int infos = GameHost.Server.CountSent(InfoType);

			TapHudIcon();
			Assert.True(Book.IsVisible());
			Assert.False(Tab(BattlePassEnum.Task).bChecked);
			// Reopening sends two info requests, one from the icon and one from the book. The
			// dialog is expected to open on the Book, not the Task tab left checked before.
			Assert.Equal(infos + 2, GameHost.Server.CountSent(InfoType));

			BattlePassDlg.singleton.SetVisible(false, true);
			// With this flag set, the next opening is expected to go straight to the task tab.
			Doc.fromDailyTaskFollow = true;
			TapHudIcon();
			Assert.True(BattlePassDlg.singleton._battlePassTaskHandler.IsVisible());
			Assert.False(Book.IsVisible());
			BattlePassDlg.singleton.SetVisible(false, true);
		}

		// The task tab's row of the task of that title.
		private static Transform TaskRow(string title)
		{
			// Checks the Task tab and runs a frame first, so this works from any tab. The result
			// is null when no row has that title.
			Tab(BattlePassEnum.Task).SetChecked(true);
			GameHost.Frames();
			Transform list = BattlePassDlg.singleton._battlePassTaskHandler.transform.Find("Right/ScrollView/WrapContent");
			foreach (Transform item in GameHost.ActiveChildren(list))
			{
				if (Text(item, "Title") == title)
				{
					return item;
				}
			}
			return null;
		}
	}
}
