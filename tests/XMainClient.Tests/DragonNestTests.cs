/*
 * Drives the top rune and red master dragon nest views end to end. GameHost.Server answers
 * donation, rank and stage requests, and the tests tap HUD icons, tabs and buttons, then read
 * labels, sprites and document state. The Serve helpers register handlers whose replies depend on
 * the request. The top rune and rank helpers also return the requests they saw, so a test can
 * check what the client sent. Views open through OpenTopRune or OpenRedMaster, which enter scene 1
 * and run frames before the behaviour is read, and each test hides its view at the end.
 */
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;
using static XMainClient.Tests.GameHost;

namespace XMainClient.Tests
{
	public class DragonNestTests
	{
		/// <summary>
		/// These request type ids, read from fresh request objects, pick which server handler
		/// answers and which sent messages CountSent and LastSent count.
		/// </summary>
		private static readonly uint DonateType = new RpcC2M_TopDragonNestDonate().GetRpcType();

		private static readonly uint RankType = new RpcC2M_TopDragonNestRank().GetRpcType();

		private static readonly uint TopInfoType = new RpcC2G_GetNewDragonTopInfo().GetRpcType();

		private static XDragonNestDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XDragonNestDocument>(XDragonNestDocument.uuID);
			}
		}

		private static XDragonNestTopRuneView TopRune
		{
			get
			{
				return XDragonNestTopRuneView.singleton;
			}
		}

		private static XDragonNestRedViewMaster RedMaster
		{
			get
			{
				return XDragonNestRedViewMaster.singleton;
			}
		}

		/// <summary>
		/// Each call returns a new instance; the ServeTopRune handler changes its donatecount in
		/// place.
		/// </summary>
		private static TopDragonNestInfo Nest(int type, int strength, int donated, bool passed)
		{
			TopDragonNestInfo info = new TopDragonNestInfo();
			info.type = type;
			info.strength = strength;
			info.donatecount = donated;
			info.ispass = passed;
			info.maxweak = 2;
			return info;
		}

		private static UnitAppearance Member(ulong id, string name)
		{
			UnitAppearance member = new UnitAppearance();
			member.uID = id;
			member.unitName = name;
			member.unitType = 1u;
			return member;
		}

		// The server's top rune nests: a donation adds 10 to the nest's count; a first-pass request
		// gets two members for nest 1 and none for the others.
		private static List<TopDragonNestDonateArg> ServeTopRune(params TopDragonNestInfo[] nests)
		{
			List<TopDragonNestDonateArg> requests = new List<TopDragonNestDonateArg>();
			// The same nest objects go into every reply, so a donation's extra 10 stays on them
			// for later requests. For example, a donation to type 2 starting at 40 replies with
			// 50.
			GameHost.Server.Handle<TopDragonNestDonateArg, TopDragonNestDonateRes>(DonateType, arg =>
			{
				requests.Add(arg);
				TopDragonNestDonateRes res = new TopDragonNestDonateRes();
				res.ret = ErrorCode.ERR_SUCCESS;
				foreach (TopDragonNestInfo nest in nests)
				{
					if (arg.op == (int)XDragonNestDocument.TopRuneReqOp.ReqDonate && nest.type == arg.type)
					{
						nest.donatecount += 10;
					}
					res.data.Add(nest);
				}
				if (arg.op == (int)XDragonNestDocument.TopRuneReqOp.TopFirstPass && arg.type == 1)
				{
					res.infos.Add(Member(501, "Aria"));
					res.infos.Add(Member(502, "Bram"));
				}
				return res;
			});
			return requests;
		}

		// The server's first-pass rank of each nest: ranks 1, 2 and 4.
		private static List<TopDragonNestRankArg> ServeRank(int teams = 3)
		{
			List<TopDragonNestRankArg> requests = new List<TopDragonNestRankArg>();
			GameHost.Server.Handle<TopDragonNestRankArg, TopDragonNestRankRes>(RankType, arg =>
			{
				requests.Add(arg);
				TopDragonNestRankRes res = new TopDragonNestRankRes();
				res.ret = ErrorCode.ERR_SUCCESS;
				res.ranklist = new RankList();
				// Stored ranks are zero-based: 0, 1 and 3 show as first, second and fourth. teams
				// must be at most 3, the length of this array.
				uint[] ranks = { 0u, 1u, 3u };
				for (int i = 0; i < teams; i++)
				{
					RankData team = new RankData();
					team.Rank = ranks[i];
					// Each team's time is one hour (3600 s) after the one before it.
					team.time = 1700000000u + (uint)i * 3600u;
					team.RoleNames.Add("Lead" + i);
					team.RoleNames.Add("Second" + i);
					res.ranklist.RankData.Add(team);
				}
				return res;
			});
			return requests;
		}

		private static void GiveItem(ulong uid, int itemID, int count)
		{
			XBagDocument bag = XBagDocument.BagDoc;
			// An item already in the bag under this uid has its count changed through
			// UpdateItemCount. Otherwise a new item is made only for a positive count, so zero or
			// less for a new uid adds nothing.
			if (bag.GetItemByUID(uid) != null)
			{
				bag.UpdateItemCount(uid, count);
				return;
			}
			if (count > 0)
			{
				XItem item = XBagDocument.MakeXItem(itemID);
				item.uid = uid;
				item.itemCount = count;
				bag.AddItems(new List<XItem> { item });
			}
		}

		private static void SetPlayer(uint level, double power = 50000.0)
		{
			// Boots the host first, then sets the player's level and basic power point attribute.
			GameHost.Boot();
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Level = level;
			XSingleton<XAttributeMgr>.singleton.XPlayerData.SetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic, power);
		}

		// The player comes into the hall and taps the top runes' HUD icon: the view opens, new, on its
		// first nest; runs the frames that list its tabs.
		private static XDragonNestTopRuneBehaviour OpenTopRune()
		{
			GameHost.EnterScene(1u);
			// Type 1 and its exp id are set before the tap, so the view starts on the first nest.
			// The tests then check where it moves.
			Doc.CurrTopRuneDNType = 1;
			Doc.SetCurTopRuneDNExpId();
			GameHost.TapSysIcon(XSysDefine.XSys_DragonNest_TopRune);
			GameHost.Frames(10);
			return TopRune.uiBehaviour;
		}

		private static List<Transform> Tabs(Transform root)
		{
			// Only active tab children are returned, so a hidden nest's tab is not counted.
			return GameHost.ActiveChildren(root.Find("Tab/Panel"));
		}

		// The model shown in a snapshot frame.
		private static XDummy Shown(UILib.IUIDummy snapshot)
		{
			// Searches every avatar pool for a dummy that is not deprecated and is bound to this
			// snapshot frame. It returns null when there is none.
			foreach (X3DAvatarMgr.DummyPool pool in XSingleton<X3DAvatarMgr>.singleton.Pools.Values)
			{
				foreach (XDummy dummy in pool.Dummies)
				{
					if (!dummy.Deprecated && dummy.Snapshot == snapshot)
					{
						return dummy;
					}
				}
			}
			return null;
		}

		[Fact]
		public void TheTopRuneViewListsTheNestsWithTheirLocksAndShowsTheLastOpenOne()
		{
			SetPlayer(56, 30000.0);
			GiveItem(13001, 1300, 15);
			List<TopDragonNestDonateArg> requests = ServeTopRune(Nest(1, 80, 150, true), Nest(2, 90, 40, false), Nest(3, 100, 0, false));
			ServeRank();

			XDragonNestTopRuneBehaviour ui = OpenTopRune();

			// Opening sends one info request for the nest set before the tap, type 1.
			Assert.Equal(1, requests[0].type);
			Assert.Equal((int)XDragonNestDocument.TopRuneReqOp.ReqInfo, requests[0].op);
			Assert.Equal("Top Rune Dragon Nests", ui.m_Title.GetText());
			// the hidden nest (level 1000) is not listed; the third waits for the second to be passed
			List<Transform> tabs = Tabs(ui.transform);
			Assert.Equal(3, tabs.Count);
			Assert.Equal(new[] { "Ice Dragon Nest", "Fire Dragon Nest", "Black Dragon Nest" }, new[] { Text(tabs[0], "BgNormal/Label"), Text(tabs[1], "BgNormal/Label"), Text(tabs[2], "BgNormal/Label") });
			Assert.Equal("55", Text(tabs[1], "BgNormal/NUM"));
			Assert.False(tabs[0].Find("BgNormal/Lock").gameObject.activeSelf);
			Assert.False(tabs[1].Find("BgNormal/Lock").gameObject.activeSelf);
			Assert.True(tabs[2].Find("BgNormal/Lock").gameObject.activeSelf);
			// the last open nest is shown
			Assert.Equal(2, Doc.CurrTopRuneDNType);
			Assert.True(tabs[1].Find("BgSelected").gameObject.activeSelf);
			Assert.Equal("Fire Dragon Nest", ui.m_NestName.GetText());
			Assert.Equal("Fire resistance", ui.m_SugAttr.GetText());
			// the suggested power: the dungeon's, by the nest's strength (90%)
			Assert.Equal("[ff0000]40500[-]", ui.m_SugPPT.GetText());
			Assert.Equal("90", ui.m_CurDNStrengthLb.GetText());
			Assert.Equal("Weakness 2: donated 40/300", ui.m_weakLb.GetText());
			Assert.Equal("x10", ui.m_DonateCostLb.GetText());
			Assert.True(ui.weakBtnRedPoint.activeSelf);
			Assert.Single(GameHost.ActiveChildren(ui.transform.Find("ItemList")));
			Assert.Equal(2002u, Shown(ui.m_BossPostion).PresentID);
			// The rank request follows the shown nest: type 2 here, and type 1 once the first tab
			// is clicked.
			Assert.Equal(2, GameHost.Server.LastSent<TopDragonNestRankArg>(RankType).type);

			// the first nest: its first rank's rewards, then its first-clear drop, a prefab's item
			// width apart
			ui.m_ItemTplPool.TplWidth = 90;
			tabs[0].GetComponent<XUISprite>().Click();

			Assert.Equal(1, Doc.CurrTopRuneDNType);
			Assert.True(tabs[0].Find("BgSelected").gameObject.activeSelf);
			Assert.False(tabs[1].Find("BgSelected").gameObject.activeSelf);
			Assert.Equal("Ice Dragon Nest", ui.m_NestName.GetText());
			// The power was red above for 40500, which exceeds the player's 30000, and is green
			// here for 24000, which does not.
			Assert.Equal("[00ff00]24000[-]", ui.m_SugPPT.GetText());
			List<Transform> items = GameHost.ActiveChildren(ui.transform.Find("ItemList"));
			// Sorted by x so the asserts read the items left to right.
			items.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
			Assert.Equal(3, items.Count);
			Assert.Equal(new[] { "icon_runechest", "icon_runeshard", "icon_rdticket" }, new[] { items[0].Find("Icon").GetComponent<XUISprite>().spriteName, items[1].Find("Icon").GetComponent<XUISprite>().spriteName, items[2].Find("Icon").GetComponent<XUISprite>().spriteName });
			Assert.Equal(1, GameHost.Server.LastSent<TopDragonNestRankArg>(RankType).type);
			TopRune.SetVisible(false, true);
		}

		[Fact]
		public void ALockedNestsTabTellsWhatOpensIt()
		{
			SetPlayer(53);
			ServeTopRune(Nest(1, 80, 0, false), Nest(2, 90, 0, false), Nest(3, 100, 0, false));
			ServeRank();
			XDragonNestTopRuneBehaviour ui = OpenTopRune();
			List<Transform> tabs = Tabs(ui.transform);

			// Level 53 is below nest 2's level 55, so the click only shows a tip and the shown
			// nest stays 1.
			tabs[1].GetComponent<XUISprite>().Click();
			Assert.Equal("Unlocks at level 55: Fire Dragon Nest", GameHost.LastTip());
			Assert.Equal(1, Doc.CurrTopRuneDNType);

			// past the levels, the third nest still waits for the second to be passed
			SetPlayer(60);
			ServeTopRune(Nest(1, 80, 0, true), Nest(2, 90, 0, false), Nest(3, 100, 0, false));
			ui = OpenTopRune();
			tabs = Tabs(ui.transform);
			Assert.True(tabs[2].Find("BgNormal/Lock").gameObject.activeSelf);
			tabs[2].GetComponent<XUISprite>().Click();
			Assert.Equal("Pass Fire Dragon Nest first.", GameHost.LastTip());

			// once it is passed, the player's level is what is left
			SetPlayer(58);
			ServeTopRune(Nest(1, 80, 0, true), Nest(2, 90, 0, true), Nest(3, 100, 0, false));
			ui = OpenTopRune();
			tabs = Tabs(ui.transform);
			tabs[2].GetComponent<XUISprite>().Click();
			Assert.Equal("Unlocks at level 60: Black Dragon Nest", GameHost.LastTip());
			// The rejected click leaves the last open nest, 2, shown.
			Assert.Equal(2, Doc.CurrTopRuneDNType);
			TopRune.SetVisible(false, true);
		}

		[Fact]
		public void TheFirstPassPanelShowsEachNestsTeamWithLeftAndRight()
		{
			SetPlayer(56);
			List<TopDragonNestDonateArg> requests = ServeTopRune(Nest(1, 80, 0, true), Nest(2, 90, 0, false), Nest(3, 100, 0, false));
			ServeRank();
			XDragonNestTopRuneBehaviour ui = OpenTopRune();
			Assert.Equal(2, Doc.CurrTopRuneDNType);

			((XUISprite)ui.FirstPassBtn).Click();
			GameHost.Frames();

			Assert.True(ui.FirstPassObj.activeSelf);
			Assert.Equal((int)XDragonNestDocument.TopRuneReqOp.TopFirstPass, requests[requests.Count - 1].op);
			Assert.Equal(2, requests[requests.Count - 1].type);
			// nest 2 has no first-pass team yet
			Assert.True(ui.emptyLb.IsVisible());
			Assert.False(ui.m_fourPos.activeSelf);

			((XUISprite)ui.leftSpr).Click();
			GameHost.Frames();

			Assert.Equal(1, requests[requests.Count - 1].type);
			Assert.False(ui.leftSpr.IsVisible());
			Assert.True(ui.rightSpr.IsVisible());
			Assert.False(ui.emptyLb.IsVisible());
			Assert.True(ui.m_fourPos.activeSelf);
			Assert.Equal(2, Doc.heroInfos.Count);
			Assert.Equal("Aria", Text(ui.m_fourList[0].transform.GetChild(0), "Name/Lab"));
			Assert.Equal("Bram", Text(ui.m_fourList[1].transform.GetChild(0), "Name/Lab"));
			Assert.Equal(502ul, ui.m_fourList[1].transform.GetChild(0).Find("Box").GetComponent<XUISprite>().ID);
			Assert.NotNull(ui.m_dummys[0]);

			((XUISprite)ui.rightSpr).Click();
			GameHost.Frames();

			Assert.Equal(2, requests[requests.Count - 1].type);
			Assert.True(ui.leftSpr.IsVisible());
			Assert.True(ui.emptyLb.IsVisible());

			((XUISprite)ui.CloseFirstPassBtn).Click();
			Assert.False(ui.FirstPassObj.activeSelf);
			TopRune.SetVisible(false, true);
		}

		[Fact]
		public void ADonationIsSentForTheShownNestAndItsProgressShows()
		{
			SetPlayer(56);
			GiveItem(13001, 1300, 15);
			List<TopDragonNestDonateArg> requests = ServeTopRune(Nest(1, 80, 150, true), Nest(2, 90, 40, false), Nest(3, 100, 0, false));
			ServeRank();
			XDragonNestTopRuneBehaviour ui = OpenTopRune();
			// the nest has weakened since the view showed
			requests = ServeTopRune(Nest(1, 80, 150, true), Nest(2, 70, 40, false), Nest(3, 100, 0, false));

			((XUISprite)ui.m_DonateBtn).Click();
			GameHost.Frames();

			// The donation goes to the shown nest, 2. The handler adds 10 to its 40, and the
			// reply's strength of 70 replaces the 90 shown before.
			Assert.Equal((int)XDragonNestDocument.TopRuneReqOp.ReqDonate, requests[requests.Count - 1].op);
			Assert.Equal(2, requests[requests.Count - 1].type);
			Assert.Equal(50, Doc.GetInfoByType(2).donatecount);
			Assert.Equal("Weakness 2: donated 50/300", ui.m_weakLb.GetText());
			Assert.Equal("70", ui.m_CurDNStrengthLb.GetText());
			TopRune.SetVisible(false, true);
		}

		[Fact]
		public void NoDonationIsSentToANestThePlayerCannotEnter()
		{
			ServeRank();
			// the player's level, whether nest 2 is passed, the nest shown: below the system's level;
			// the nest's open limit not met (a level, a nest to pass first); its dungeon's level
			var cases = new[] { (45u, false, 1), (53u, false, 2), (60u, false, 3), (58u, true, 3) };
			foreach (var (level, secondPassed, type) in cases)
			{
				ServeTopRune(Nest(1, 80, 0, true), Nest(2, 90, 0, secondPassed), Nest(3, 100, 0, false));
				SetPlayer(level);
				XDragonNestTopRuneBehaviour ui = OpenTopRune();
				// The shown nest is set directly, skipping the tab's lock check, so the donate
				// button alone must refuse. Tips are cleared so that LastTip belongs to this
				// click.
				Doc.CurrTopRuneDNType = type;
				int sent = GameHost.Server.CountSent(DonateType);
				XSingleton<UiUtility>.singleton.SystemTips.Clear();

				((XUISprite)ui.m_DonateBtn).Click();
				GameHost.Frames();

				Assert.Equal("This nest is locked: you can't donate to it yet.", GameHost.LastTip());
				// In every case no donation request leaves the client.
				Assert.Equal(sent, GameHost.Server.CountSent(DonateType));
			}
			TopRune.SetVisible(false, true);
		}

		[Fact]
		public void TheRankPanelListsTheFirstTeamsWithTheirRewards()
		{
			SetPlayer(56);
			ServeTopRune(Nest(1, 80, 0, true), Nest(2, 90, 0, false), Nest(3, 100, 0, false));
			ServeRank();
			XDragonNestTopRuneBehaviour ui = OpenTopRune();
			// Selecting the first tab sends its own rank request, so the sent count is taken after
			// it.
			Tabs(ui.transform)[0].GetComponent<XUISprite>().Click();
			GameHost.Frames();
			int sent = GameHost.Server.CountSent(RankType);
			Assert.False(ui.PassRankObj.activeSelf);

			((XUISprite)ui.m_RankBtn).Click();
			GameHost.Frames();

			Assert.Equal(sent + 1, GameHost.Server.CountSent(RankType));
			Assert.Equal(1, GameHost.Server.LastSent<TopDragonNestRankArg>(RankType).type);
			Assert.True(ui.PassRankObj.activeSelf);
			Assert.False(ui.RankEmptyTips.activeSelf);
			List<Transform> rows = GameHost.ActiveChildren(ui.PassRankObj.transform.Find("Panel/FourNameList"));
			// Sorted top to bottom by y.
			rows.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
			Assert.Equal(3, rows.Count);
			Assert.Equal("Lead0", rows[0].Find("Labs/0").GetComponent<XUILabelSymbol>().InputText);
			Assert.Equal("Second0", rows[0].Find("Labs/1").GetComponent<XUILabelSymbol>().InputText);
			// A team with two names hides the third name label.
			Assert.False(rows[0].Find("Labs/2").gameObject.activeSelf);
			Assert.Equal("N1", rows[0].Find("RankImage").GetComponent<XUISprite>().spriteName);
			Assert.Equal("N2", rows[1].Find("RankImage").GetComponent<XUISprite>().spriteName);
			Assert.False(rows[2].Find("RankImage").GetComponent<XUISprite>().IsVisible());
			Assert.Equal("No.4", Text(rows[2], "Rank"));
			Assert.Equal(XSingleton<UiUtility>.singleton.TimeFormatSince1970(1700000000L, "yyyy-MM-dd HH:mm", true), Text(rows[0], "Time"));
			// the first gets the first rank's reward, the second and third ranks the next one's
			Assert.Equal("icon_runechest", rows[0].Find("Item/Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal("icon_runeshard", rows[1].Find("Item/Icon").GetComponent<XUISprite>().spriteName);
			Assert.False(rows[2].Find("Item").gameObject.activeSelf);

			// closed and opened again at once, the list held shows with no new request
			((XUISprite)ui.ClosePassRankBtn).Click();
			Assert.False(ui.PassRankObj.activeSelf);
			((XUISprite)ui.m_RankBtn).Click();
			Assert.True(ui.PassRankObj.activeSelf);
			Assert.Equal(sent + 1, GameHost.Server.CountSent(RankType));

			// a second later it is asked for again
			GameHost.Frames(40);
			// Served with no teams, the new request empties the held list and the empty tip shows.
			ServeRank(0);
			((XUISprite)ui.m_RankBtn).Click();
			GameHost.Frames();
			Assert.Equal(sent + 2, GameHost.Server.CountSent(RankType));
			Assert.Empty(Doc.RankListData);
			Assert.True(ui.RankEmptyTips.activeSelf);
			Assert.Empty(GameHost.ActiveChildren(ui.PassRankObj.transform.Find("Panel/FourNameList")));
			TopRune.SetVisible(false, true);
		}

		// The server's dragon nest stages: those passed.
		private static void ServeStages(params int[] passed)
		{
			// Each listed stage id is reported as passed; stages not listed are left out of the
			// reply.
			GameHost.Server.Handle<GetNewDragonTopInfoArg, GetNewDragonTopInfoRes>(TopInfoType, arg =>
			{
				GetNewDragonTopInfoRes res = new GetNewDragonTopInfoRes();
				res.ret = ErrorCode.ERR_SUCCESS;
				foreach (int id in passed)
				{
					NewDragonInfo2Client info = new NewDragonInfo2Client();
					info.dneid = id;
					info.ispass = true;
					res.dragoninfo.Add(info);
				}
				return res;
			});
		}

		private static XDragonNestRedBehaviour OpenRedMaster()
		{
			// Unlike OpenTopRune, it sets no current stage first and runs one frame.
			GameHost.EnterScene(1u);
			GameHost.TapSysIcon(XSysDefine.XSys_DragonNest_RedMaster);
			GameHost.Frames();
			return RedMaster.uiBehaviour;
		}

		[Fact]
		public void TheRedMasterViewShowsTheRedDragonsStagesAndTheirDetails()
		{
			SetPlayer(56, 22000.0);
			ServeStages(7301);
			int sent = GameHost.Server.CountSent(TopInfoType);

			XDragonNestRedBehaviour ui = OpenRedMaster();

			Assert.Equal(sent + 1, GameHost.Server.CountSent(TopInfoType));
			Assert.Equal("Red Dragon Nest", ui.m_Title.GetText());
			// the red dragon's nest (group 3) at the first difficulty; the first stage shown
			List<Transform> tabs = Tabs(ui.transform);
			Assert.Equal(3, tabs.Count);
			Assert.True(tabs[0].Find("BgSelected").gameObject.activeSelf);
			Assert.False(tabs[0].Find("BgNormal").gameObject.activeSelf);
			Assert.Equal("Red Dragon Nest: Gate", Text(tabs[0], "BgSelected/Label"));
			Assert.False(tabs[1].Find("BgNormal/Lock").gameObject.activeSelf);
			Assert.True(tabs[2].Find("BgNormal/Lock").gameObject.activeSelf);
			Assert.Equal("Red Dragon Nest: Gate", ui.m_NestName.GetText());
			// Green for 20000 against the player's 22000, and red for the second stage's 25000
			// below.
			Assert.Equal("[00ff00]20000[-]", ui.m_SugPPT.GetText());
			Assert.Equal("22000", ui.m_MyPPT.GetText());
			Assert.Equal("Normal progress starts over every Monday.", ui.m_Tip.GetText());
			Assert.Equal(2, GameHost.ActiveChildren(ui.transform.Find("ItemList")).Count);
			Assert.True(ui.m_CostItem.activeSelf);
			Assert.Equal("icon_rdticket", ui.m_CostItem.transform.Find("Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal(new[] { 1301 }, RedMaster.GetTitanBarItems());
			// The boss model's scale is set per stage: 200 here, and 100 for the third stage
			// below.
			Assert.Equal(new Vector3(200f, 200f, 200f), ui.m_BossPostion.transform.localScale);
			Assert.Equal(2003u, Shown(ui.m_BossPostion).PresentID);

			// the second stage, passed to; the third waits for it
			tabs[1].GetComponent<XUISprite>().Click();
			Assert.Equal(7302u, Doc.CurrentRDNExpID);
			Assert.Equal("Red Dragon Nest: Lair", ui.m_NestName.GetText());
			Assert.Equal("[ff0000]25000[-]", ui.m_SugPPT.GetText());
			tabs = Tabs(ui.transform);
			tabs[2].GetComponent<XUISprite>().Click();
			Assert.Equal("Pass Red Dragon Nest: Lair first.", GameHost.LastTip());
			Assert.Equal(7302u, Doc.CurrentRDNExpID);

			((XUIButton)ui.m_Close).Click();
			Assert.False(RedMaster.IsVisible());
		}

		[Fact]
		public void ARedStageOpensByWaveAndLevelAndIsEnteredWithItsTickets()
		{
			SetPlayer(58);
			ServeStages(7301, 7302);
			XDragonNestRedBehaviour ui = OpenRedMaster();
			List<Transform> tabs = Tabs(ui.transform);
			tabs[2].GetComponent<XUISprite>().Click();
			// With stages 7301 and 7302 passed, level 58 still locks the third stage, which opens
			// at 60.
			Assert.Equal("Unlocks at level 60: Red Dragon Nest: Red Dragon", GameHost.LastTip());

			SetPlayer(60);
			ServeStages(7301, 7302, 7303);
			ui = OpenRedMaster();
			// In these tests the wave is one more than the passed stage count: 3 passed gives 4, 0
			// gives 1, and 2 gives 3.
			Assert.Equal(4u, Doc.CheckWave(3u, 1u));
			tabs = Tabs(ui.transform);
			tabs[2].GetComponent<XUISprite>().Click();
			Assert.Equal(7303u, Doc.CurrentRDNExpID);
			Assert.Equal(new Vector3(100f, 100f, 100f), ui.m_BossPostion.transform.localScale);

			// Two tickets are refused and the team's exp id is not set. After the count is given
			// as 3, the enter click sets exp id 7303 and starts matching.
			GiveItem(13011, 1301, 2);
			((XUIButton)ui.m_EnterBtn).Click();
			Assert.Equal("Not enough items.", GameHost.LastTip());
			XTeamDocument team = XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID);
			Assert.NotEqual(7303, team.ExpID);

			GiveItem(13011, 1301, 3);
			((XUIButton)ui.m_EnterBtn).Click();
			Assert.Equal(7303, team.ExpID);
			Assert.True(team.bMatching);

			// closed, it starts from the first stage again
			RedMaster.SetVisible(false, true);
			// Hiding resets the current stage to 0, and opening again picks the first stage, 7301.
			Assert.Equal(0u, Doc.CurrentRDNExpID);
			ui = OpenRedMaster();
			Assert.Equal(7301u, Doc.CurrentRDNExpID);
			RedMaster.SetVisible(false, true);
		}

		[Fact]
		public void TheRedMasterReopenedShowsTheStagesPassedSince()
		{
			SetPlayer(60);
			ServeStages();
			XDragonNestRedBehaviour ui = OpenRedMaster();
			Assert.Equal(1u, Doc.CheckWave(3u, 1u));
			Assert.True(Tabs(ui.transform)[2].Find("BgNormal/Lock").gameObject.activeSelf);
			// Reopening without closing sends a fresh stage request. Its two passed stages raise
			// the wave to 3 and unlock the third tab.
			ServeStages(7301, 7302);

			ui = OpenRedMaster();

			Assert.Equal(3u, Doc.CheckWave(3u, 1u));
			Assert.Equal(2, Doc.GetDragonNestData(3u, 1u).Count);
			Assert.False(Tabs(ui.transform)[2].Find("BgNormal/Lock").gameObject.activeSelf);
			RedMaster.SetVisible(false, true);
		}

		[Fact]
		public void ErrorsFromTheServerShowAsTipsAndChangeNothing()
		{
			SetPlayer(56);
			ServeTopRune(Nest(1, 80, 150, true), Nest(2, 90, 40, false), Nest(3, 100, 0, false));
			ServeRank();
			XDragonNestTopRuneBehaviour ui = OpenTopRune();

			GameHost.Server.Handle<TopDragonNestDonateArg, TopDragonNestDonateRes>(DonateType, arg =>
			{
				TopDragonNestDonateRes res = new TopDragonNestDonateRes();
				// This error reply carries data (strength 10, 300 donated) that is not applied:
				// the count stays 40 and so does the label.
				res.ret = ErrorCode.ERR_ITEM_NOT_ENOUGH;
				res.data.Add(Nest(2, 10, 300, true));
				return res;
			});
			((XUISprite)ui.m_DonateBtn).Click();
			GameHost.Frames();
			Assert.Equal("Not enough items.", GameHost.LastTip());
			Assert.Equal(40, Doc.GetInfoByType(2).donatecount);
			Assert.Equal("Weakness 2: donated 40/300", ui.m_weakLb.GetText());
			ServeTopRune(Nest(1, 80, 150, true), Nest(2, 90, 40, false), Nest(3, 100, 0, false));

			GameHost.Server.Handle<TopDragonNestRankArg, TopDragonNestRankRes>(RankType, arg =>
			{
				TopDragonNestRankRes res = new TopDragonNestRankRes();
				res.ret = ErrorCode.ERR_SYS_NOTOPEN;
				return res;
			});
			((XUISprite)ui.m_RankBtn).Click();
			GameHost.Frames();
			Assert.Equal("This system is not open yet.", GameHost.LastTip());
			Assert.False(ui.PassRankObj.activeSelf);
			TopRune.SetVisible(false, true);

			// the red master's stages: an invalid request is told, another error changes nothing
			ServeStages(7301);
			OpenRedMaster();
			// Each error reply reports 7302 passed, yet the wave stays 2 from the earlier reply
			// with only 7301, so neither error applies its data. Only ERR_INVALID_REQUEST adds a
			// tip.
			foreach (ErrorCode code in new[] { ErrorCode.ERR_INVALID_REQUEST, ErrorCode.ERR_FAILED })
			{
				GameHost.Server.Handle<GetNewDragonTopInfoArg, GetNewDragonTopInfoRes>(TopInfoType, arg =>
				{
					GetNewDragonTopInfoRes res = new GetNewDragonTopInfoRes();
					res.ret = code;
					res.dragoninfo.Add(new NewDragonInfo2Client { dneid = 7302, ispass = true });
					return res;
				});
				int tips = XSingleton<UiUtility>.singleton.SystemTips.Count;
				((XUIButton)RedMaster.uiBehaviour.m_Close).Click();
				GameHost.TapSysIcon(XSysDefine.XSys_DragonNest_RedMaster);
				GameHost.Frames();
				Assert.Equal(2u, Doc.CheckWave(3u, 1u));
				Assert.Equal(code == ErrorCode.ERR_INVALID_REQUEST ? tips + 1 : tips, XSingleton<UiUtility>.singleton.SystemTips.Count);
			}
			RedMaster.SetVisible(false, true);
		}
	}
}
