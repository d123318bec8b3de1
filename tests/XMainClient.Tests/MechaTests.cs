/*
 * Drives the machine armor dialog and its sub views through the booted game and the test server.
 * SetPlayer writes the server's mecha record straight into the document and refills the bag with
 * the given material stacks. OpenDialog clicks the HUD icon. Serve records each mecha operation
 * request and replies with one error code, so a test checks the request's type and ids and, after
 * a frame, the view. The last two tests enter battle scenes: in one the server handles the ride,
 * and in the other the client applies the machine's buff itself and sends nothing. CloseAll hides
 * every view a test may open, because the singletons persist between tests.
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
	public class MechaTests
	{
		/// <summary>
		/// The RPC type is read once, and each Serve registers its handler under it.
		/// </summary>
		private static readonly uint MechaOpRpc = new RpcC2G_MechaOperation().GetRpcType();

		// A battle level that runs on the client.
		private const uint ClientLevel = 7101u;

		/// <summary>
		/// Uids for added material stacks start here and only grow, so stacks added by different
		/// calls or tests never share a uid in the bag.
		/// </summary>
		private static ulong _nextUid = 510000;

		private static XMachineArmorDocument Doc
		{
			get
			{
				return XMachineArmorDocument.Doc;
			}
		}

		// The server's mecha service: each request is kept and answered with the error given.
		private static List<MechaOperationArg> Serve(ErrorCode error = ErrorCode.ERR_SUCCESS)
		{
			List<MechaOperationArg> requests = new List<MechaOperationArg>();
			GameHost.Server.Handle<MechaOperationArg, MechaOperationRes>(MechaOpRpc, arg =>
			{
				requests.Add(arg);
				MechaOperationRes res = new MechaOperationRes();
				// The reply carries only the error code. The tests expect the client itself to
				// apply the change it asked for when the code is ERR_SUCCESS.
				res.errorcode = error;
				return res;
			});
			return requests;
		}

		/// <summary>
		/// chip fills smallLevel, skin is the skin worn, and skins lists the activated ones. For
		/// example, Mecha(101, 0, 2, 1011) is machine 101 at level 0 with chip level 2, wearing
		/// skin 1011.
		/// </summary>
		private static MechaOne Mecha(uint id, uint level, uint chip, uint skin, params uint[] skins)
		{
			MechaOne one = new MechaOne();
			one.mechaID = id;
			one.level = level;
			one.smallLevel = chip;
			one.chooseSkin = skin;
			one.activeSkins.AddRange(skins);
			return one;
		}

		// The player: in the hall at a level, with the machines of the server's record (the one
		// chosen to ride, the ones owned) and the mecha materials given ("item, count, ...").
		private static void SetPlayer(uint level, uint inFight, MechaOne[] owned, params int[] items)
		{
			GameHost.Boot();
			// The profession is set before the scene entry, so the hall and the dialog are built
			// for it.
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Profession = RoleType.ROLE_WUTONG;
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Level = level;
			GameHost.EnterScene(1);
			MechaInfoRecord record = new MechaInfoRecord();
			record.inFight = inFight;
			record.allMecha.AddRange(owned);
			// The document is set directly rather than through a server notify. The record object
			// only gathers the two values.
			Doc.AllMechaInfoList = record.allMecha;
			Doc.FightingMechaid = record.inFight;
			XBagDocument bag = XBagDocument.BagDoc;
			List<ulong> old = new List<ulong>();
			// Clears every stack of the four material ids used here, so each test's counts are
			// exact.
			foreach (int id in new[] { 5101, 5102, 5103, 5201 })
			{
				List<XItem> stacks;
				// Stacks are read only when the lookup reports a hit.
				if (bag.GetItemByItemId(id, out stacks))
				{
					stacks.ForEach(s => old.Add(s.uid));
				}
			}
			bag.RemoveItems(old);
			List<XItem> added = new List<XItem>();
			// Items are read in pairs of id and count, and a trailing odd id is ignored. For
			// example, 5101, 19, 5103, 1 adds 19 of 5101 and 1 of 5103 as two stacks.
			for (int i = 0; i + 1 < items.Length; i += 2)
			{
				XItem item = XBagDocument.MakeXItem(items[i]);
				item.uid = _nextUid++;
				item.itemCount = items[i + 1];
				added.Add(item);
			}
			bag.AddItems(added);
		}

		// The player opens the machine armor by its HUD icon.
		private static XMachineArmorDlgBehavior OpenDialog()
		{
			GameHost.ClickSysIcon(XSysDefine.XSys_Machine);
			// A frame after the click lets the dialog finish opening before its behaviour is
			// returned.
			GameHost.Frames();
			return XMachineArmorDlg.singleton.uiBehaviour;
		}

		private static void CloseAll()
		{
			// The chip view and the tips panel are closed through their own close buttons only
			// when the dialog is loaded. Its behaviour is not touched otherwise.
			if (XMachineArmorDlg.singleton.IsLoaded())
			{
				XMachineArmorDlgBehavior ui = XMachineArmorDlg.singleton.uiBehaviour;
				Click(ChipView(ui), "Bg/Close");
				Click(Panel(ui, "GameSystem/MachineArmor/MachineTips"), "Bg/Close");
			}
			XMachineSkillPreviewView.singleton.SetVisible(false, true);
			XMachineBreakView.singleton.SetVisible(false, true);
			XMachineSkinView.singleton.SetVisible(false, true);
			XCommonHelpTipView.singleton.SetVisible(false, true);
			XMachineArmorDlg.singleton.SetVisible(false, true);
		}

		private static List<Transform> Machines(XMachineArmorDlgBehavior ui)
		{
			return GameHost.ActiveChildren(ui.MachineWrapContent.gameObject.transform);
		}

		// A handler's panel: the child of the tips' root named after its file.
		private static Transform Panel(XMachineArmorDlgBehavior ui, string fileName)
		{
			// The panel names contain slashes, which Transform.Find would read as a path, so
			// direct children are compared by name instead. Returns null when none matches.
			for (int i = 0; i < ui.TipRoot.childCount; i++)
			{
				if (ui.TipRoot.GetChild(i).name == fileName)
				{
					return ui.TipRoot.GetChild(i);
				}
			}
			return null;
		}

		private static Transform ChipView(XMachineArmorDlgBehavior ui)
		{
			return Panel(ui, "GameSystem/MachineArmor/MachineChiplevel");
		}


		private static void Click(Transform t, string path)
		{
			t.Find(path).GetComponent<XUIButton>().Click();
		}

		private static void ClickSprite(Transform t, string path)
		{
			t.Find(path).GetComponent<XUISprite>().Click();
		}

		// The shown copies of a pool's template under parent.
		private static List<Transform> Copies(Transform parent)
		{
			// Unity names instantiated copies with the "(Clone)" suffix, so the template itself is
			// left out.
			return GameHost.ActiveChildren(parent).FindAll(t => t.name.EndsWith("(Clone)"));
		}

		// The name and number of each row a pool shows, in order of their text (a reused copy
		// keeps its place among the children).
		private static List<string> Rows(Transform pool, string name, string num)
		{
			List<string> rows = new List<string>();
			foreach (Transform row in Copies(pool))
			{
				rows.Add(Text(row, name) + " " + Text(row, num));
			}
			// Ordinal sorting makes the result independent of the order in which pooled copies
			// were reused. For example, "Max HP % 5" sorts before "Max HP 250" because '%' comes
			// before '2'.
			rows.Sort(string.CompareOrdinal);
			return rows;
		}

		private static XDummy Dummy(string user)
		{
			// Returns the newest dummy of the first pool used by this user that has any. Returns
			// null when no pool has one.
			foreach (X3DAvatarMgr.DummyPool pool in XSingleton<X3DAvatarMgr>.singleton.Pools.Values)
			{
				if (pool.User == user && pool.Dummies.Count > 0)
				{
					return pool.Dummies[pool.Dummies.Count - 1];
				}
			}
			return null;
		}

		[Fact]
		public void TheDialogListsTheMachinesOfThePlayersLevelWithWhatThePlayerOwns()
		{
			Serve();
			// Owns the guard at level 1 with chip level 1, wearing 1011, and rides nothing.
			SetPlayer(40, 0u, new[] { Mecha(101, 1, 1, 1011) });

			XMachineArmorDlgBehavior ui = OpenDialog();

			// the titan needs level 60; the owned guard comes before the better falcon
			List<Transform> items = Machines(ui);
			Assert.Equal(2, items.Count);
			Assert.Equal("Iron Guard", Text(items[0], "Name"));
			Assert.True(Shown(items[0], "Select"));
			Assert.Equal("103", Text(items[0], "PowerPoint"));
			Assert.Equal("Storm Falcon", Text(items[1], "Name"));
			Assert.Equal("24", Text(items[1], "PowerPoint"));
			Assert.Equal("icondjdj_5", items[1].Find("HeadIcon/Quality").GetComponent<XUISprite>().spriteName);
			// a chip for each level the machine has broken through: the guard's one
			Assert.Equal(new[] { true, false }, new[] { Shown(items[0], "Chips/chipTpl0"), Shown(items[0], "Chips/chipTpl1") });
			// the owned guard: its level's attributes, what its chips added, its skills, its model
			Assert.False(ui.ActiveBtn.gameObject.transform.parent.gameObject.activeSelf);
			Assert.True(ui.UpgradeBtn.gameObject.activeSelf);
			Assert.True(ui.PlayedBtn.gameObject.activeSelf);
			Assert.Equal("Rides for 50 s in battle.", ui.FightTip.GetText());
			Assert.Equal("A wall of steel between you and harm.", ui.StyleTip.GetText());
			// Title1 lists the level's attributes and Title2 what the chips add. Both are sorted
			// by Rows.
			Assert.Equal(new[] { "Max HP 100", "Max MP 50" }, Rows(ui.transform.Find("Bg/Right/Title1"), "Left", "Right"));
			Assert.Equal(new[] { "Max HP % 5", "Max HP 250", "Max MP 60" }, Rows(ui.transform.Find("Bg/Right/Title2"), "Left", "Right"));
			List<Transform> skills = GameHost.ActiveChildren(ui.SkillsWrapContent.gameObject.transform);
			Assert.Equal(new[] { "Lv.2", "Lv.1", "Lv.1" }, skills.ConvertAll(s => Text(s, "Text")));
			Assert.Equal(new[] { false, false, true }, skills.ConvertAll(s => Shown(s, "Lock")));
			// The model shown for the owned guard is present id 2201.
			Assert.Equal(2201u, Dummy("XMachineArmorDlg").PresentID);
			CloseAll();
		}

		[Fact]
		public void ActivatingAMachineAsksTheServerAndTheReplyMakesItOwned()
		{
			List<MechaOperationArg> requests = Serve();
			// Owns the guard and has 25 of 5101. Clicking the second row selects the falcon, which
			// needs 20, so the count reads "25/20".
			SetPlayer(40, 0u, new[] { Mecha(101, 0, 0, 1011) }, 5101, 25);
			XMachineArmorDlgBehavior ui = OpenDialog();
			Machines(ui)[1].GetComponent<XUISprite>().Click();
			Assert.True(ui.ActiveBtn.gameObject.transform.parent.gameObject.activeSelf);
			Assert.Equal("25/20", Text(Copies(ui.transform.Find("Bg/Right/Btn2/List"))[0], "Num"));

			((XUIButton)ui.ActiveBtn).Click();
			// The frame lets the client handle the reply, after which the falcon counts as owned
			// with skin 1021, and the firework effect plays.
			GameHost.Frames();

			Assert.Equal(MechaOpType.MechaOpType_Active, requests[requests.Count - 1].type);
			Assert.Equal(102u, requests[requests.Count - 1].mechaID);
			Assert.False(Doc.MachineNotActivedYet(102));
			Assert.Equal(1021u, Doc.GetCurUsingSkinid(102));
			Assert.False(ui.ActiveBtn.gameObject.transform.parent.gameObject.activeSelf);
			Assert.True(ui.UpgradeBtn.gameObject.activeSelf);
			Assert.Contains(XSingleton<XFxMgr>.singleton.Fxs, fx => fx.FxName == "Effects/FX_Particle/UIfx/UI_yanhua");
			CloseAll();
		}

		[Fact]
		public void TheChipLevelViewUpgradesAChip()
		{
			List<MechaOperationArg> requests = Serve();
			// Chip level 1 with 5 of 5102. The upgrade button opens the chip view.
			SetPlayer(40, 0u, new[] { Mecha(101, 0, 1, 1011) }, 5102, 5);
			XMachineArmorDlgBehavior ui = OpenDialog();

			((XUIButton)ui.UpgradeBtn).Click();
			Transform chips = ChipView(ui);
			Assert.True(chips.gameObject.activeSelf);
			Assert.True(Shown(chips, "Bg/levelup/AwakenBtn"));
			Assert.False(Shown(chips, "Bg/levelup/BreachBtn"));
			Assert.Equal(new[] { "Max HP 50", "Max MP 10" }, Rows(chips.Find("Bg/left/AfterFrame"), "name", "num"));
			Assert.Equal(new[] { "Max HP 50", "Max MP 10" }, Rows(chips.Find("Bg/left/BeforeFrame"), "name", "num"));
			Assert.Equal("3", Text(Copies(chips.Find("Bg/levelup"))[0], "Num"));
			Assert.Equal(new[] { true, false }, new[] { Shown(chips, "Bg/Chiplevel/PS/p1"), Shown(chips, "Bg/Chiplevel/PS/p2") });

			// Chip upgrades use MechaOpType_LevelUp. The reply raises slot 0 from 1 to 2, which
			// fills the level's chips and swaps awaken for breach.
			Click(chips, "Bg/levelup/AwakenBtn");
			GameHost.Frames();

			Assert.Equal(MechaOpType.MechaOpType_LevelUp, requests[requests.Count - 1].type);
			Assert.Equal(101u, requests[requests.Count - 1].mechaID);
			Assert.Equal(2u, Doc.GetCurrentChipLevel(101, 0));
			// the level's chips are full: the break through shows, with the skill it improves
			Assert.False(Shown(chips, "Bg/levelup/AwakenBtn"));
			Assert.True(Shown(chips, "Bg/levelup/BreachBtn"));
			Assert.Equal(new[] { "Max HP 100", "Max MP 20" }, Rows(chips.Find("Bg/left/AfterFrame"), "name", "num"));
			Assert.True(Shown(chips, "Bg/Chiplevel/PS/p2"));
			List<Transform> skills = Copies(chips.Find("Bg/left/BeforeFrame/SkillIcon"));
			Assert.Single(skills);
			Assert.Equal("Lv.2", Text(skills[0], "Text"));
			Assert.True(Shown(skills[0], "CanLearn"));
			Assert.Equal(new[] { "Max HP 100", "Max MP 20" }, Rows(ui.transform.Find("Bg/Right/Title2"), "Left", "Right"));
			CloseAll();
		}

		[Fact]
		public void TheBreakViewShowsTheBreakThroughWhichRaisesTheMachinesLevel()
		{
			List<MechaOperationArg> requests = Serve();
			// Chip level 2 with one core (5103), which is what the break through costs.
			SetPlayer(40, 0u, new[] { Mecha(101, 0, 2, 1011) }, 5103, 1);
			XMachineArmorDlgBehavior ui = OpenDialog();
			((XUIButton)ui.UpgradeBtn).Click();
			Transform chips = ChipView(ui);

			// ViewBtn opens the break view, showing the chip level 2/2, the one skill it improves
			// and the core it costs.
			Click(chips, "Bg/ViewBtn");

			XMachineBreakViewBehavior view = XMachineBreakView.singleton.uiBehaviour;
			Assert.True(XMachineBreakView.singleton.IsVisible());
			Assert.Equal("Chip level: 2/2", view.ChipLevel.GetText());
			Assert.Single(Copies(view.transform.Find("Bg/Chip/chipr")));
			List<Transform> skills = Copies(view.transform.Find("Bg/Skill"));
			Assert.Single(skills);
			Assert.Equal("Lv.2", Text(skills[0], "Text"));
			List<Transform> cost = Copies(view.transform.Find("Bg/L1"));
			Assert.Single(cost);
			Assert.Equal("icon_core", cost[0].Find("Icon").GetComponent<XUISprite>().spriteName);

			// The break through also uses MechaOpType_LevelUp. The reply raises the machine to
			// level 1, where the new chip level starts at 0, and closes the break view.
			Click(chips, "Bg/levelup/BreachBtn");
			GameHost.Frames();

			Assert.Equal(MechaOpType.MechaOpType_LevelUp, requests[requests.Count - 1].type);
			Assert.Equal(1u, Doc.GetCurrMaxMechaLevel(101));
			Assert.Equal(0u, Doc.GetCurrentChipLevel(101, 1));
			Assert.False(XMachineBreakView.singleton.IsVisible());
			Assert.Single(Copies(chips.Find("Bg/left")));
			Assert.True(Shown(chips, "Bg/levelup/AwakenBtn"));
			Assert.Equal("Rides for 50 s in battle.", ui.FightTip.GetText());
			CloseAll();
		}

		[Fact]
		public void AMachineIsChosenToRideAndCancelled()
		{
			List<MechaOperationArg> requests = Serve();
			SetPlayer(40, 0u, new[] { Mecha(101, 0, 0, 1011) });
			XMachineArmorDlgBehavior ui = OpenDialog();

			((XUIButton)ui.PlayedBtn).Click();
			GameHost.Frames();

			Assert.Equal(MechaOpType.MechaOpType_ChooseInFight, requests[requests.Count - 1].type);
			Assert.Equal(101u, Doc.FightingMechaid);
			Assert.Equal(1011u, XSingleton<XAttributeMgr>.singleton.XPlayerData.SkinID);
			Assert.False(ui.PlayedBtn.gameObject.activeSelf);
			Assert.True(ui.CancelPlayBtn.gameObject.activeSelf);
			Assert.True(Shown(Machines(ui)[0], "Fight"));
			Assert.Equal("Guard mode: on!", ui.StyleTip.GetText());
			Assert.Equal("Mecha/IronGuard/Fight", Dummy("XMachineArmorDlg").Animation);

			((XUIButton)ui.CancelPlayBtn).Click();
			GameHost.Frames();

			Assert.Equal(MechaOpType.MechaOpType_CancelInFight, requests[requests.Count - 1].type);
			Assert.Equal(101u, requests[requests.Count - 1].mechaID);
			Assert.Equal(0u, Doc.FightingMechaid);
			Assert.Equal(0u, XSingleton<XAttributeMgr>.singleton.XPlayerData.SkinID);
			Assert.True(ui.PlayedBtn.gameObject.activeSelf);
			Assert.False(Shown(Machines(ui)[0], "Fight"));
			Assert.Equal("A wall of steel between you and harm.", ui.StyleTip.GetText());
			CloseAll();
		}

		[Fact]
		public void TheSkinViewActivatesASkinAndChoosesIt()
		{
			List<MechaOperationArg> requests = Serve();
			// Rides the guard (inFight 101) and holds one 5201, which activates the Crimson skin.
			SetPlayer(40, 101u, new[] { Mecha(101, 1, 0, 1011) }, 5201, 1);
			XMachineArmorDlgBehavior ui = OpenDialog();

			((XUIButton)ui.SkinBtn).Click();
			XMachineSkinViewBehavior view = XMachineSkinView.singleton.uiBehaviour;
			Assert.True(XMachineSkinView.singleton.IsVisible());
			Assert.Equal(new[] { "Iron Guard", "Crimson Guard", "Golden Guard" }, view.m_frameTraList.ConvertAll(f => Text(f, "label")));
			Assert.True(Shown(view.m_frameTraList[0], "label/useing"));
			Assert.True(Shown(view.m_frameTraList[1], "label/noget"));
			Transform awake = view.AwakeBtn.gameObject.transform;
			Assert.Equal("In use", Text(awake, "T"));

			// Selects the Crimson Guard frame. The button now reads Activate, and the skin's one
			// bonus row shows.
			ClickSprite(view.m_frameTraList[1], "SnapDrag");
			Assert.Equal("Activate", Text(awake, "T"));
			Assert.Equal("1/1", Text(view.ActiveItem.transform, "Num"));
			Assert.Equal(new[] { "Max HP 50" }, Rows(view.transform.Find("Bg/right/FramePanel"), "name", "num"));
			GameHost.Frames(20);
			((XUIButton)view.AwakeBtn).Click();
			GameHost.Frames();

			Assert.Equal(MechaOpType.MechaOpType_ActiveSkin, requests[requests.Count - 1].type);
			Assert.Equal(1012u, requests[requests.Count - 1].skinID);
			Assert.Equal("Skin activated.", GameHost.LastTip());
			Assert.True(Doc.SkinIsActived(101, 1012));
			Assert.Equal("Use", Text(awake, "T"));

			GameHost.Frames(20);
			((XUIButton)view.AwakeBtn).Click();
			GameHost.Frames();

			Assert.Equal(MechaOpType.MechaOpType_ChooseSkin, requests[requests.Count - 1].type);
			Assert.Equal("Now wearing Crimson Guard.", GameHost.LastTip());
			Assert.Equal("In use", Text(awake, "T"));
			Assert.True(Shown(view.m_frameTraList[1], "label/useing"));
			Assert.False(Shown(view.m_frameTraList[0], "label/useing"));
			// the machine the player rides wears it
			Assert.Equal(1012u, XSingleton<XAttributeMgr>.singleton.XPlayerData.SkinID);
			CloseAll();
		}

		[Fact]
		public void ASkillShowsItsPreviewAndTheHeadIconTheMachinesIntroTip()
		{
			Serve();
			SetPlayer(40, 0u, new[] { Mecha(101, 1, 0, 1011) });
			XMachineArmorDlgBehavior ui = OpenDialog();
			List<Transform> skills = GameHost.ActiveChildren(ui.SkillsWrapContent.gameObject.transform);

			// Skill 1 is Arm Cannon. The preview shows the current and the next level's
			// descriptions.
			ClickSprite(skills[1], "Icon");

			XMachineSkillPreviewBehavior preview = XMachineSkillPreviewView.singleton.uiBehaviour;
			Assert.True(XMachineSkillPreviewView.singleton.IsVisible());
			Assert.Equal("Arm Cannon(1/2)", preview.m_SkillName_L.GetText());
			Assert.Equal("Normal skill", preview.m_SkillType_L.GetText());
			Assert.Equal("Fire", preview.m_SkillAttrText.GetText());
			Assert.Equal("4.8s", preview.m_SkillCDText.GetText());
			Assert.Equal("Deals 120% attack and 250 fire damage.", preview.m_SkillCurrDesc.GetText());
			Assert.Equal("Deals 160% attack and 360 fire damage.", preview.m_SkillNextDesc.GetText());
			Assert.False(preview.m_MechaLevelTip.gameObject.activeSelf);
			((XUISprite)preview.Close).Click();
			Assert.False(XMachineSkillPreviewView.singleton.IsVisible());
			ClickSprite(skills[2], "Icon");
			Assert.Equal("20s", preview.m_SkillCDText.GetText());
			((XUISprite)preview.Close).Click();

			// The head icon opens the MachineTips panel. Its Obtain sprite shows the tooltip for
			// item 5101.
			ClickSprite(Machines(ui)[0], "HeadIcon");

			Transform tip = Panel(ui, "GameSystem/MachineArmor/MachineTips");
			Assert.True(tip.gameObject.activeSelf);
			Assert.Equal("Built to hold the gate of the old fortress.\nIt never fell.", Text(tip, "Bg/JS/label"));
			Assert.Equal("Rides in with a shield and an arm cannon.", Text(tip, "Bg/Desc/Intro"));
			Assert.Equal("head_ironguard", tip.Find("Bg/JS/HeadIcon").GetComponent<XUISprite>().spriteName);
			ClickSprite(tip, "Bg/Access/Obtain");
			Assert.Equal(5101, XSingleton<UiUtility>.singleton.TooltipItemID);
			Click(tip, "Bg/Close");
			Assert.False(tip.gameObject.activeSelf);
			CloseAll();
		}

		[Fact]
		public void AnErrorCodeShowsAsATipAndChangesNothing()
		{
			// Every request gets ERR_ITEM_NOT_ENOUGH, so the chip stays at 1 and only the tip
			// shows.
			Serve(ErrorCode.ERR_ITEM_NOT_ENOUGH);
			SetPlayer(40, 0u, new[] { Mecha(101, 0, 1, 1011) }, 5102, 5);
			XMachineArmorDlgBehavior ui = OpenDialog();
			((XUIButton)ui.UpgradeBtn).Click();

			Click(ChipView(ui), "Bg/levelup/AwakenBtn");
			GameHost.Frames();

			Assert.Equal("Not enough items.", GameHost.LastTip());
			Assert.Equal(1u, Doc.GetCurrentChipLevel(101, 0));

			// A new handler replaces the refusal with ERR_INVALID_REQUEST. The refused ride leaves
			// the riding machine at 0.
			Serve(ErrorCode.ERR_INVALID_REQUEST);
			((XUIButton)ui.PlayedBtn).Click();
			GameHost.Frames();

			Assert.Equal("Invalid request.", GameHost.LastTip());
			Assert.Equal(0u, Doc.FightingMechaid);
			CloseAll();
		}

		[Fact]
		public void TheListShowsTheMachinesOfThePlayersLevelOwnedFirstThenByQuality()
		{
			Serve();
			// At level 60 with only the titan owned (level 0), the list reads owned first, then by
			// quality.
			SetPlayer(60, 0u, new[] { Mecha(103, 0, 0, 0) });
			XMachineArmorDlgBehavior ui = OpenDialog();

			Assert.Equal(new[] { "Titan", "Storm Falcon", "Iron Guard" }, Machines(ui).ConvertAll(m => Text(m, "Name")));

			// below every machine's level the first machine of the table shows
			SetPlayer(10, 0u, new MechaOne[0]);
			ui = OpenDialog();

			Assert.Equal(new[] { "Iron Guard" }, Machines(ui).ConvertAll(m => Text(m, "Name")));
			Assert.True(ui.ActiveBtn.gameObject.transform.parent.gameObject.activeSelf);
			CloseAll();
		}

		[Fact]
		public void WithTooFewMaterialsWhereToGetThemShowsAndNothingIsSent()
		{
			List<MechaOperationArg> requests = Serve();
			// 19 of 5101 is below the falcon's 20, so the count shows red, the red point hides,
			// and the click shows the access instead of sending.
			SetPlayer(40, 0u, new[] { Mecha(101, 0, 2, 1011) }, 5101, 19, 5103, 1);
			XMachineArmorDlgBehavior ui = OpenDialog();
			Machines(ui)[1].GetComponent<XUISprite>().Click();
			Assert.Equal("[ff0000]20[-]", Text(Copies(ui.transform.Find("Bg/Right/Btn2/List"))[0], "Num"));
			Assert.False(Shown(ui.ActiveBtn.gameObject.transform, "RedPoint"));

			((XUIButton)ui.ActiveBtn).Click();

			Assert.Equal(5101, XSingleton<UiUtility>.singleton.ItemAccessID);

			// the guard's break through costs a core, which the player has; the next chip then a chip
			Machines(ui)[0].GetComponent<XUISprite>().Click();
			((XUIButton)ui.UpgradeBtn).Click();
			Transform chips = ChipView(ui);
			Assert.True(Shown(chips, "Bg/levelup/BreachBtn/RedPoint"));
			Click(chips, "Bg/levelup/BreachBtn");
			GameHost.Frames();
			Assert.Equal(1u, Doc.GetCurrMaxMechaLevel(101));
			// The request count is taken after the break through, so the awaken click can be shown
			// to send nothing.
			int sent = requests.Count;

			Click(chips, "Bg/levelup/AwakenBtn");
			GameHost.Frames();

			Assert.Equal(5102, XSingleton<UiUtility>.singleton.ItemAccessID);
			Assert.Equal(sent, requests.Count);
			Assert.False(Shown(chips, "Bg/levelup/AwakenBtn/RedPoint"));
			CloseAll();
		}

		[Fact]
		public void TheMachineSystemsRedPointFollowsTheMaterials()
		{
			Serve();
			SetPlayer(40, 0u, new[] { Mecha(101, 0, 0, 1011) });
			// With the guard at chip 0, no 5102 leaves the red point off. 2 turns it on, and going
			// back down to 1 turns it off again.
			Assert.False(XSingleton<XGameSysMgr>.singleton.GetSysRedPointState(XSysDefine.XSys_Machine));

			XItem chips = XBagDocument.MakeXItem(5102);
			chips.uid = _nextUid++;
			chips.itemCount = 2;
			XBagDocument.BagDoc.AddItems(new List<XItem> { chips });

			Assert.True(XSingleton<XGameSysMgr>.singleton.GetSysRedPointState(XSysDefine.XSys_Machine));

			XBagDocument.BagDoc.UpdateItemCount(chips.uid, 1);

			Assert.False(XSingleton<XGameSysMgr>.singleton.GetSysRedPointState(XSysDefine.XSys_Machine));
		}

		[Fact]
		public void AtTheHighestLevelNothingIsLeftToUpgrade()
		{
			Serve();
			// Level 2 is the top here. Even with 10 chips and 10 cores, there is no red point and
			// no upgrade or breach button.
			SetPlayer(40, 0u, new[] { Mecha(101, 2, 0, 1011) }, 5102, 10, 5103, 10);
			XMachineArmorDlgBehavior ui = OpenDialog();

			Assert.True(ui.ChipMaxLevelObj.activeSelf);
			Assert.False(Shown(ui.UpgradeBtn.gameObject.transform, "RedPoint"));
			((XUIButton)ui.UpgradeBtn).Click();
			Transform chips = ChipView(ui);

			Assert.True(Shown(chips, "Bg/Highest"));
			Assert.False(Shown(chips, "Bg/levelup/AwakenBtn"));
			Assert.False(Shown(chips, "Bg/levelup/BreachBtn"));
			Assert.False(Shown(chips, "Bg/ViewBtn"));
			Assert.Equal(2, Copies(chips.Find("Bg/left")).Count);
			CloseAll();
		}

		[Fact]
		public void ABreakThroughFromTheChipViewPlaysItsEffect()
		{
			Serve();
			SetPlayer(40, 0u, new[] { Mecha(101, 0, 2, 1011) }, 5103, 1);
			XMachineArmorDlgBehavior ui = OpenDialog();
			((XUIButton)ui.UpgradeBtn).Click();
			Transform chips = ChipView(ui);

			Click(chips, "Bg/levelup/BreachBtn");
			GameHost.Frames();

			Assert.Equal(1u, Doc.GetCurrMaxMechaLevel(101));
			// The break effect must still be playing once the reply is handled.
			Assert.Contains(XSingleton<XFxMgr>.singleton.Fxs, fx => fx.FxName == "Effects/FX_Particle/UIfx/UI_MachineBreakView" && fx.IsPlaying);
			Assert.Single(Copies(chips.Find("Bg/left")));
			CloseAll();
		}

		[Fact]
		public void ASkinIsActivatedByItsItemOrItsMachineLevel()
		{
			Serve();
			// At level 1 with no 5201, the Crimson item reads "0/1" in red. The Golden skin needs
			// machine level 2 and reads "1/2" in red.
			SetPlayer(40, 0u, new[] { Mecha(101, 1, 0, 1011) });
			XMachineArmorDlgBehavior ui = OpenDialog();
			Assert.False(Shown(ui.SkinBtn.gameObject.transform, "RedPoint"));
			((XUIButton)ui.SkinBtn).Click();
			XMachineSkinViewBehavior view = XMachineSkinView.singleton.uiBehaviour;
			Transform awake = view.AwakeBtn.gameObject.transform;

			ClickSprite(view.m_frameTraList[1], "SnapDrag");
			Assert.Equal("[ff0000]0[-]/1", Text(view.ActiveItem.transform, "Num"));
			Assert.False(Shown(awake, "RedPoint"));

			ClickSprite(view.m_frameTraList[2], "SnapDrag");
			Assert.False(view.AwakeTra.gameObject.activeSelf);
			Assert.True(view.ChipLevel.gameObject.activeSelf);
			Assert.Equal("[ff0000]1[-]/2", Text(view.ChipLevel, "level"));
			Assert.False(Shown(awake, "RedPoint"));

			// the view shows three skins: the guard has no more
			((XUIButton)view.RightBtn).Click();
			Assert.Equal("No more.", GameHost.LastTip());
			// The skin view is hidden before the player is reset, so the reopened dialog builds a
			// fresh one.
			XMachineSkinView.singleton.SetVisible(false, true);

			// at level 2 the golden skin may be activated
			SetPlayer(40, 0u, new[] { Mecha(101, 2, 0, 1011) });
			ui = OpenDialog();
			Assert.True(Shown(ui.SkinBtn.gameObject.transform, "RedPoint"));
			((XUIButton)ui.SkinBtn).Click();
			view = XMachineSkinView.singleton.uiBehaviour;
			awake = view.AwakeBtn.gameObject.transform;
			ClickSprite(view.m_frameTraList[2], "SnapDrag");
			Assert.Equal("2/2", Text(view.ChipLevel, "level"));
			Assert.True(Shown(awake, "RedPoint"));
			CloseAll();
		}

		[Fact]
		public void InALevelOfTheServerTheHudsMechaButtonRidesThroughTheServer()
		{
			List<MechaOperationArg> requests = Serve();
			// with no machine chosen the button is hidden
			SetPlayer(40, 0u, new[] { Mecha(101, 1, 0, 1011) });
			GameHost.EnterScene(101);
			Assert.False(Shown(BattleMain.singleton.uiBehaviour.transform, "Mecha"));
			SetPlayer(40, 101u, new[] { Mecha(101, 1, 0, 1011) });
			GameHost.EnterScene(101);
			Transform button = BattleMain.singleton.uiBehaviour.transform.Find("Mecha");

			// In this level the click sends MechaOpType_UseMecha, and the ride is counted down on
			// the client.
			button.GetComponent<XUIButton>().Click();
			GameHost.Frames();

			Assert.Equal(MechaOpType.MechaOpType_UseMecha, requests[requests.Count - 1].type);
			Assert.Equal(XMechaFightingState.Fighting, Doc.MechaFightingState);
			Assert.True(button.gameObject.activeSelf);
			// 30 frames of 1/3 s give 10 s, so the 50 s ride has 40 s left. The range allows for
			// float drift.
			GameHost.Frames(30, 1f / 3f);
			Assert.InRange(Doc.MechaBuffRestTime, 39.9f, 40f);

			// A second click sends MechaOpType_CancelMecha, ends the ride and hides the button.
			button.GetComponent<XUIButton>().Click();
			GameHost.Frames();

			Assert.Equal(MechaOpType.MechaOpType_CancelMecha, requests[requests.Count - 1].type);
			Assert.Equal(XMechaFightingState.Finished, BattleMain.singleton.MechaFightState);
			Assert.False(button.gameObject.activeSelf);
			// Back to scene 1 so that later tests start outside battle.
			GameHost.EnterScene(1);
		}

		[Fact]
		public void InALevelOfTheClientTheRideIsTheMachinesBuffOnThePlayerAndEndsWithIt()
		{
			List<MechaOperationArg> requests = Serve();
			SetPlayer(40, 101u, new[] { Mecha(101, 1, 0, 1011) });
			GameHost.EnterScene(ClientLevel);
			Transform button = BattleMain.singleton.uiBehaviour.transform.Find("Mecha");
			XPlayer player = XSingleton<XEntityMgr>.singleton.Player;
			XAttributes attr = player.Attributes;
			// Max HP 1000 with no percent and current HP 400 make the ride's change exact to
			// check. Buff 3300 is the one the ride puts aside.
			attr.SetAttr(XAttributeDefine.XAttr_MaxHP_Basic, 1000);
			attr.SetAttr(XAttributeDefine.XAttr_MaxHP_Percent, 0);
			attr.SetAttr(XAttributeDefine.XAttr_CurrentHP_Basic, 400);
			GiveBuff(player, 3300);
			// In a client level the ride must add no request to this count.
			int sent = requests.Count;

			button.GetComponent<XUIButton>().Click();

			Assert.Equal(sent, requests.Count);
			Assert.Equal(XMechaFightingState.Fighting, Doc.MechaFightingState);
			Assert.Equal(50f, Doc.MechaBuffRestTime);
			// Riding adds the machine's buff 3301 and takes 3300 off until the ride ends.
			Assert.NotNull(player.Buffs.GetBuffByID(3301));
			Assert.Null(player.Buffs.GetBuffByID(3300));
			// the max grows by the machine's percent and the player's HP fills it, no more
			Assert.Equal(1600.0, attr.GetAttr(XAttributeDefine.XAttr_MaxHP_Total), 3);
			// 1000 grows to 1600, and current HP is raised from 400 to that same 1600.
			Assert.Equal(1600.0, attr.GetAttr(XAttributeDefine.XAttr_CurrentHP_Basic), 3);

			// the machine's buff lasts its 50 s: then the player is as before, with the buff put aside back
			GameHost.Frames(49, 1f);
			// After 49 one-second frames the ride is still on, and the 50th frame ends it.
			Assert.Equal(XMechaFightingState.Fighting, Doc.MechaFightingState);
			GameHost.Frames(1, 1f);

			Assert.Equal(XMechaFightingState.Finished, Doc.MechaFightingState);
			Assert.False(button.gameObject.activeSelf);
			Assert.Null(player.Buffs.GetBuffByID(3301));
			Assert.NotNull(player.Buffs.GetBuffByID(3300));
			// Max HP returns to 1000 and current HP to 400, the values before the ride.
			Assert.Equal(1000.0, attr.GetAttr(XAttributeDefine.XAttr_MaxHP_Total), 3);
			Assert.Equal(400.0, attr.GetAttr(XAttributeDefine.XAttr_CurrentHP_Basic), 3);

			// the next level's button shows and rides again, once the player is no longer silenced
			GameHost.EnterScene(ClientLevel);
			button = BattleMain.singleton.uiBehaviour.transform.Find("Mecha");
			Assert.True(button.gameObject.activeSelf);
			// Buff 1001 is the silence. Clicking while it holds leaves the state at NotPlayedYet.
			GiveBuff(player, 1001);
			button.GetComponent<XUIButton>().Click();
			Assert.Equal(XMechaFightingState.NotPlayedYet, Doc.MechaFightingState);
			// past the silence, the buff given back runs out too: this ride puts none aside, so gives none back
			GameHost.Frames(20, 1f);
			// The 20 s also outlast buff 3300, which was given back after the first ride.
			Assert.Null(player.Buffs.GetBuffByID(3300));
			button.GetComponent<XUIButton>().Click();
			Assert.Equal(XMechaFightingState.Fighting, Doc.MechaFightingState);
			// A second click ends the ride and hides the button. No 3300 comes back, because none
			// was put aside this time.
			button.GetComponent<XUIButton>().Click();
			Assert.False(button.gameObject.activeSelf);
			Assert.Null(player.Buffs.GetBuffByID(3300));
			GameHost.EnterScene(1);
		}

		private static void GiveBuff(XEntity entity, int buffID)
		{
			// Fires a buff add event at level 1 with the entity as its own firer, and the event
			// manager applies it.
			XBuffAddEventArgs add = new XBuffAddEventArgs();
			add.xBuffDesc.BuffID = buffID;
			add.xBuffDesc.BuffLevel = 1;
			add.Firer = entity;
			XSingleton<XEventMgr>.singleton.FireEvent(add);
		}
	}
}
