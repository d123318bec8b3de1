/*
 * Tests the stunt panel of the item system against a scripted server. Wear boots the client and
 * replaces the bag's stunt stones with the ones given. It then wears a stunt-bearing sword in slot
 * 0, a helm in slot 1 and a second sword in slot 2. Serve records each stunt request and can
 * change the sword as the server's item update would. OpenStunt reaches the panel through the HUD,
 * the worn sword and its tooltip. Tests then look up the panel's sub-views by name under Bg/Parent
 * and pooled rows by their text, and each test ends with Close.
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
	public class StuntTests
	{
		/// <summary>
		/// The request type is taken from a fresh request object, so that handlers and sent-request
		/// counts share one key.
		/// </summary>
		private static readonly uint StuntRpc = new RpcC2G_EquipStunt().GetRpcType();

		/// <summary>
		/// The three equip uids are the ones Wear gives slots 0, 1 and 2, and the tests compare
		/// SelectEquipUid against them.
		/// </summary>
		private const ulong SwordUID = 71001UL;

		private const ulong HelmUID = 71002UL;

		private const ulong SwordIIUID = 71003UL;

		/// <summary>
		/// Gold is virtual item 1. It is both what Wear sets and the item id that the get-it window
		/// is opened with when gold is short.
		/// </summary>
		private const int Gold = 1;

		private static XEquipStuntDoc Doc
		{
			get
			{
				return XEquipStuntDoc.Doc;
			}
		}

		private static XEquipStuntHandler Handler
		{
			get
			{
				return ItemSystemDlg.singleton._equipStuneHandler;
			}
		}

		// The player wears a sword (slot 0) with the stunts given as {buff, level, type}, the first
		// active; a helm that takes no stunt (slot 1); a second sword with none (slot 2). The bag holds
		// the stones given and no other, and the gold given.
		private static XEquipItem Wear(ulong gold, uint[][] stunts, params XItem[] stones)
		{
			GameHost.Boot();
			XBagDocument bag = XBagDocument.BagDoc;
			List<XItem> old = new List<XItem>();
			// GetItemsByType takes a bitmask, so the stunt stone type becomes the single bit 1
			// shifted left by its value. Every stone found is removed before the given ones are
			// added, so the bag ends up with exactly the stones passed in.
			bag.GetItemsByType(1UL << (int)ItemType.EquipStuntStone, ref old);
			bag.RemoveItems(old.ConvertAll(item => item.uid));
			bag.AddItems(new List<XItem>(stones));
			bag.SetVirtualItem(Gold, gold);
			XEquipItem sword = Equip(SwordUID, 2001);
			for (int i = 0; i < stunts.Length; i++)
			{
				// Each stunt is given as three numbers in the order buff, level, type. For example
				// {3101, 1, 1} makes a tuple with BuffId 3101, BuffLevel 1 and Type 1.
				sword.stuntInfo.Tuples.Add(new XEquipStuntTuple { BuffId = stunts[i][0], BuffLevel = stunts[i][1], Type = stunts[i][2] });
			}
			// With no stunts, ActiveIndex is -1, so the sword has no active row.
			sword.stuntInfo.ActiveIndex = stunts.Length > 0 ? 0 : -1;
			bag.SetEquip(0, sword);
			bag.SetEquip(1, Equip(HelmUID, 2002));
			bag.SetEquip(2, Equip(SwordIIUID, 2003));
			// The stunt system is opened after the equips are worn, so its entry exists by the
			// time a test clicks the HUD.
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Equip_Stunt);
			return sword;
		}

		private static XEquipItem Equip(ulong uid, int itemID)
		{
			// The cast throws InvalidCastException if MakeXItem returns something other than an
			// XEquipItem, so only equip item IDs may be passed.
			XEquipItem equip = (XEquipItem)XBagDocument.MakeXItem(itemID);
			equip.uid = uid;
			return equip;
		}

		private static XItem Stone(ulong uid, int itemID, int count)
		{
			XItem stone = new XItem();
			stone.uid = uid;
			stone.itemID = itemID;
			stone.itemCount = count;
			return stone;
		}

		// The server's stunt service: it answers with the error given; a stone's request gives the
		// equip the change given (as the server's item update does) and answers that stunt's type.
		private static List<EquipStuntArg> Serve(ErrorCode error, System.Action<EquipStuntArg> change = null)
		{
			List<EquipStuntArg> requests = new List<EquipStuntArg>();
			GameHost.Server.Handle<EquipStuntArg, EquipStuntRes>(StuntRpc, arg =>
			{
				requests.Add(arg);
				// The change runs before the response is built. By the time the client handles the
				// reply, the sword already shows the new stunts, as it would after the server's
				// item update.
				if (change != null)
				{
					change(arg);
				}
				EquipStuntRes res = new EquipStuntRes();
				res.errorCode = error;
				// stuntType is 1 in every reply, whatever the request asked for.
				res.stuntType = 1u;
				return res;
			});
			return requests;
		}

		// The player opens the item system from the HUD, clicks the worn sword and its tooltip's stunt button.
		private static Transform OpenStunt()
		{
			// ClickSysIcon opens the item system from the HUD. Clicking Equip0, the sword's slot,
			// then brings up its tooltip, and the returned Bg is the root of the stunt panel's
			// widgets.
			GameHost.ClickSysIcon(XSysDefine.XSys_Equip_Stunt);
			Click(ItemSystemDlg.singleton.uiBehaviour.transform, "EquipFrame/Equip0/Icon");
			TooltipButton("Stunt").Click();
			return Handler.transform.Find("Bg");
		}

		private static void Close()
		{
			ItemSystemDlg.singleton.SetVisible(false, true);
		}

		// A view of the stunt, by its file name.
		private static Transform View(string fileName)
		{
			// A child name such as "ItemNew/StuntListPanel" contains a slash, which Transform.Find
			// would read as a path separator. The children are therefore compared by name one at a
			// time, and null is returned when none matches.
			Transform parent = Handler.transform.Find("Bg/Parent");
			for (int i = 0; i < parent.childCount; i++)
			{
				if (parent.GetChild(i).name == fileName)
				{
					return parent.GetChild(i);
				}
			}
			return null;
		}

		/// <summary>
		/// Click is for sprite widgets and Press for button widgets; using the wrong one makes
		/// GetComponent return null.
		/// </summary>
		private static void Click(Transform t, string path)
		{
			t.Find(path).GetComponent<XUISprite>().Click();
		}

		private static void Press(Transform t, string path)
		{
			t.Find(path).GetComponent<XUIButton>().Click();
		}

		// The shown row of a pooled list whose label at path reads text (a pool hands its rows out in
		// any order); null when none does.
		private static Transform Row(Transform list, string path, string text)
		{
			// Only active children are searched, so rows the pool holds back but hides are not
			// matched.
			foreach (Transform row in GameHost.ActiveChildren(list))
			{
				if (Text(row, path) == text)
				{
					return row;
				}
			}
			return null;
		}

		// The stone list opens, and the stone of that row is picked.
		private static void PickStone(Transform bg, int row)
		{
			// The row index counts the shown rows in list order. Since the best stone is listed
			// first, row 0 is the best stone that fits.
			Click(bg, "SelectFrame/Select");
			Transform bag = View("ItemNew/StuntListPanel");
			Click(GameHost.ActiveChildren(bag.Find("BagPanel/WrapContent"))[row], "Bg");
		}

		[Fact]
		public void OpeningTheStuntOfAnEquipListsTheStonesThatFitIt()
		{
			// Five stone kinds, 4001 to 4005, are given. The sword's current stunt is Flame Edge
			// I.
			Wear(10000UL, new[] { new uint[] { 3101, 1, 1 } },
				Stone(72001, 4001, 3), Stone(72002, 4002, 2), Stone(72003, 4003, 1), Stone(72004, 4004, 1), Stone(72005, 4005, 1));
			Transform bg = OpenStunt();

			Click(bg, "SelectFrame/Select");

			Transform bag = View("ItemNew/StuntListPanel");
			Assert.True(bag.gameObject.activeSelf);
			Assert.False(bag.Find("Tips").gameObject.activeSelf);
			// the helm's stone, the one without a stunt row and the one no better than Flame Edge I stay out;
			// the best sorted first
			List<Transform> rows = GameHost.ActiveChildren(bag.Find("BagPanel/WrapContent"));
			// Only 4002 and 4001 pass. 4002 is listed first as the better of the two, and 4001
			// shows its count of 3.
			Assert.Equal(2, rows.Count);
			Assert.Equal(4002UL, rows[0].Find("Bg").GetComponent<XUISprite>().ID);
			Assert.Equal("icon_stunt2", rows[0].Find("ItemTpl/Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal(4001UL, rows[1].Find("Bg").GetComponent<XUISprite>().ID);
			Assert.Equal("3", Text(rows[1], "ItemTpl/Num"));
			Click(bag, "Close");
			Close();
		}

		[Fact]
		public void APickedStoneShowsItsCostAndPreviewsItsStunts()
		{
			Wear(10000UL, new[] { new uint[] { 3101, 1, 1 } }, Stone(72001, 4001, 3), Stone(72002, 4002, 2));
			Transform bg = OpenStunt();

			// Row 1 is stone 4001, since 4002 would be sorted ahead of it.
			PickStone(bg, 1);
			Click(bg, "Preview");

			Assert.Equal(4001, Doc.SelectItemId);
			Assert.False(View("ItemNew/StuntListPanel").gameObject.activeSelf);
			Assert.False(bg.Find("SelectFrame/T").gameObject.activeSelf);
			Assert.Equal("icon_stunt", bg.Find("MaterialItem/Icon").GetComponent<XUISprite>().spriteName);
			// The green label reads have/need: 3 stones held, 1 needed. The cost is 1000 gold
			// against the 10000 held, so it is green too.
			Assert.Equal("[00ff00]3[-]/1", Text(bg, "MaterialItem/Num"));
			Assert.Equal("[00ff00]1000[-]", Text(bg, "Cost"));
			Assert.Equal("icon_gold_s", bg.Find("Cost/Icon").GetComponent<XUISprite>().spriteName);
			Transform preview = bg.Find("AttrPanel");
			Assert.True(preview.gameObject.activeSelf);
			// The preview lists both stunt levels the stone can give, one per line.
			Assert.Equal("Flame Edge I\nFlame Edge II", Text(preview, "Detail/AttrName"));
			Click(preview, "Close");
			Assert.False(preview.gameObject.activeSelf);
			Close();
		}

		[Fact]
		public void AStuntIsAskedOfTheServerAndTheResultShowsTheNewStunt()
		{
			XEquipItem sword = Wear(10000UL, new[] { new uint[] { 3201, 1, 2 }, new uint[] { 3101, 1, 1 } }, Stone(72001, 4001, 3));
			List<EquipStuntArg> requests = Serve(ErrorCode.ERR_SUCCESS, arg => sword.stuntInfo.Tuples[1] = new XEquipStuntTuple { BuffId = 3101, BuffLevel = 2, Type = 1 });
			Transform bg = OpenStunt();
			PickStone(bg, 0);

			Press(bg, "BtnOK");
			GameHost.Frames();

			EquipStuntArg sent = requests[requests.Count - 1];
			// A stone's stunt goes as a Remould request for the sword's uid, with keyID carrying
			// the stone's item ID.
			Assert.Equal((uint)EquipStuntReqType.Remould, sent.opType);
			Assert.Equal(SwordUID, sent.equipUid);
			Assert.Equal(4001u, sent.keyID);
			Transform result = View("ItemNew/StuntResultPanel");
			Assert.True(result.gameObject.activeSelf);
			Transform detail = result.Find("Detail");
			Assert.Equal(2, GameHost.ActiveChildren(detail).Count);
			// New is marked only on the row whose stunt changed. The untouched Stone Skin row is
			// not marked.
			Assert.False(Row(detail, "AttrAfter", "Stone Skin I").Find("New").gameObject.activeSelf);
			Assert.True(Row(detail, "AttrAfter", "Flame Edge II").Find("New").gameObject.activeSelf);
			// The result panel repeats the stone count after the stunt. The count is still 3,
			// since this handler doesn't change the bag.
			Assert.Equal("[00ff00]3[-]/1", Text(result, "Bottom/CostStone"));

			// closing the result shows the equip's stunts anew
			Click(result, "Close");
			Assert.False(result.gameObject.activeSelf);
			Assert.NotNull(Row(bg.Find("Enchant/StuntList"), "BeforeAttr", "Flame Edge II"));
			Assert.Null(Row(bg.Find("Enchant/StuntList"), "BeforeAttr", "Flame Edge I"));
			Close();
		}

		[Fact]
		public void TooFewStonesShowWhereToGetThemAndAskNothing()
		{
			// The sword has no stunts, so any fitting stone betters it. The single 4002 stone is
			// short of the two that kind needs.
			Wear(10000UL, new uint[0][], Stone(72002, 4002, 1));
			Serve(ErrorCode.ERR_SUCCESS);
			int sent = GameHost.Server.CountSent(StuntRpc);
			Transform bg = OpenStunt();
			PickStone(bg, 0);

			Press(bg, "BtnOK");
			GameHost.Frames();

			// A lack shows in red as 1 held of 2 needed.
			Assert.Equal("[ff0000]1[-]/2", Text(bg, "MaterialItem/Num"));
			// The get-it window is opened for the stone kind, item 4002, not for the stack uid.
			Assert.Equal(4002, XSingleton<UiUtility>.singleton.ItemAccessID);
			Assert.Equal("Not enough Blaze Stunt Stone.", GameHost.LastTip());
			Assert.Equal(sent, GameHost.Server.CountSent(StuntRpc));
			Close();
		}

		[Fact]
		public void AnEquipsTooltipButtonOpensItsStunt()
		{
			XEquipItem sword = Wear(10000UL, new[] { new uint[] { 3101, 1, 1 } });
			GameHost.ClickSysIcon(XSysDefine.XSys_Equip_Stunt);
			Transform frame = ItemSystemDlg.singleton._equipHandler.transform;
			// The helm is worn in slot 1 and takes no stunt, so its tooltip has no Stunt button.
			GameHost.Widget<XUISprite>(frame, "Equip1/Icon").Click();
			Assert.Null(TooltipButton("Stunt"));
			// A tooltip for the sword shown directly, outside a click in the item system's equip
			// frame, has no Stunt button either.
			XSingleton<UiUtility>.singleton.ShowTooltipDialog(sword, null, null);
			Assert.Null(TooltipButton("Stunt"));
			GameHost.Widget<XUISprite>(frame, "Equip0/Icon").Click();

			// The button's red point is expected to be off here.
			Assert.False(TooltipButton("Stunt").RedPoint);
			TooltipButton("Stunt").Click();

			Assert.True(Handler.IsVisible());
			Transform bg = Handler.transform.Find("Bg");
			Assert.Equal(SwordUID, bg.Find("EquipItem/Icon").GetComponent<XUISprite>().ID);
			Assert.Equal("icon_sword", bg.Find("EquipItem/Icon").GetComponent<XUISprite>().spriteName);
			List<Transform> attrs = GameHost.ActiveChildren(bg.Find("Enchant/StuntList"));
			Assert.Single(attrs);
			Assert.Equal("Flame Edge I", Text(attrs[0], "BeforeAttr"));
			// The single stunt is the active one, so its marker sprite shows and the no-stunt
			// label is hidden.
			Assert.True(attrs[0].Find("Sprite").gameObject.activeSelf);
			Assert.False(bg.Find("Enchant/NoBeforeAttr").gameObject.activeSelf);
			Assert.True(ItemSystemDlg.singleton.uiBehaviour.transform.Find("EquipFrame/Equip0/Select").gameObject.activeSelf);
			Close();
		}

		[Fact]
		public void TheStuntShowsOnlyForAnEquipThatTakesOneAndFollowsTheEquipClicked()
		{
			Wear(10000UL, new[] { new uint[] { 3101, 1, 1 } });
			// Load builds the dialog and SetVisible hides it, so the handler exists but is not
			// shown while SelectEquip is first called.
			ItemSystemDlg.singleton.Load();
			ItemSystemDlg.singleton.SetVisible(false, true);

			// not in the item system: the equip is kept, nothing shows
			Doc.SelectEquip(SwordUID);
			Assert.Equal(SwordUID, Doc.SelectEquipUid);
			Assert.False(Handler.IsVisible());

			// an equip that takes no stunt: a tip, and nothing kept
			GameHost.ClickSysIcon(XSysDefine.XSys_Equip_Stunt);
			// The helm is refused with a tip, and the kept uid is reset to 0, not left at the
			// sword's uid.
			Doc.SelectEquip(HelmUID);
			Assert.Equal("This equip can't take a stunt.", GameHost.LastTip());
			Assert.Equal(0UL, Doc.SelectEquipUid);
			Assert.False(Handler.IsVisible());

			// a worn equip clicked while the stunt shows takes its place
			Transform bg = OpenStunt();
			// Clicking another worn equip while the panel is open switches the panel to it. The
			// second sword has no stunts, so the no-stunt label shows instead of the list.
			Click(ItemSystemDlg.singleton.uiBehaviour.transform, "EquipFrame/Equip2/Icon");
			Assert.Equal(SwordIIUID, Doc.SelectEquipUid);
			Assert.Equal("icon_sword2", bg.Find("EquipItem/Icon").GetComponent<XUISprite>().spriteName);
			Assert.True(bg.Find("Enchant/NoBeforeAttr").gameObject.activeSelf);
			Assert.False(bg.Find("Enchant/StuntList").gameObject.activeSelf);

			// help, then close: the equips no longer go to the stunt
			Press(bg, "Help");
			Assert.Equal("Equip Stunt", XCommonHelpTipView.singleton.uiBehaviour.m_Title.GetText());
			XCommonHelpTipView.singleton.SetVisible(false, true);
			Press(bg, "Close");
			Assert.False(Handler.IsVisible());
			// After the panel is closed, clicking the first sword leaves SelectEquipUid at the
			// second sword.
			Click(ItemSystemDlg.singleton.uiBehaviour.transform, "EquipFrame/Equip0/Icon");
			Assert.Equal(SwordIIUID, Doc.SelectEquipUid);
			Close();
		}

		[Fact]
		public void AStuntIsAskedOnlyWithAStoneThatBettersTheEquipAndTheCostAtHand()
		{
			// 500 gold is half of the 1000 the stone costs. The change makes the sword's only
			// stunt Flame Edge II.
			XEquipItem sword = Wear(500UL, new[] { new uint[] { 3101, 1, 1 } }, Stone(72001, 4001, 3));
			List<EquipStuntArg> requests = Serve(ErrorCode.ERR_SUCCESS, arg => sword.stuntInfo.Tuples[0] = new XEquipStuntTuple { BuffId = 3101, BuffLevel = 2, Type = 1 });
			Transform bg = OpenStunt();

			// no stone picked yet: no preview, no request
			List<string> tips = XSingleton<UiUtility>.singleton.SystemTips;
			int shown = tips.Count;
			Click(bg, "Preview");
			Press(bg, "BtnOK");
			// Preview and OK each give the same tip when no stone is picked, so exactly two new
			// tips are expected.
			Assert.Equal(new[] { "No stunt item for this equip.", "No stunt item for this equip." }, tips.GetRange(shown, tips.Count - shown));
			Assert.False(bg.Find("AttrPanel").gameObject.activeSelf);

			// too little gold: where to get gold shows
			PickStone(bg, 0);
			Assert.Equal("[ff0000]1000[-]", Text(bg, "Cost"));
			Press(bg, "BtnOK");
			GameHost.Frames();
			// Short gold opens the get-it window for the gold item, and no request reaches the
			// server.
			Assert.Equal(Gold, XSingleton<UiUtility>.singleton.ItemAccessID);
			Assert.Empty(requests);

			// enough gold: the stone gives Flame Edge II; then it has nothing better to give
			XBagDocument.BagDoc.SetVirtualItem(Gold, 10000UL);
			PickStone(bg, 0);
			Press(bg, "BtnOK");
			GameHost.Frames();
			Click(View("ItemNew/StuntResultPanel"), "Close");
			Press(bg, "BtnOK");
			GameHost.Frames();
			// Only the first OK with enough gold sends a request. After the sword has Flame Edge
			// II, stone 4001 offers nothing better, so the second OK is refused on the client.
			Assert.Single(requests);
			Assert.Equal("The equip already has these stunts or better ones.", GameHost.LastTip());
			Click(bg, "SelectFrame/Select");
			Transform bag = View("ItemNew/StuntListPanel");
			Assert.True(bag.Find("Tips").gameObject.activeSelf);
			// With no stone left that betters the sword, the list shows its Tips label and hides
			// the rows.
			Assert.False(bag.Find("BagPanel/WrapContent").gameObject.activeSelf);
			Click(bag, "Close");
			Close();
		}

		[Fact]
		public void TheServersRefusalShowsItsTipAndASameStuntStillShowsTheResult()
		{
			Wear(10000UL, new[] { new uint[] { 3101, 1, 1 } }, Stone(72001, 4001, 3));
			Transform bg = OpenStunt();
			PickStone(bg, 0);
			XUIButton ok = bg.Find("BtnOK").GetComponent<XUIButton>();
			Transform result = View("ItemNew/StuntResultPanel");

			// Serve is called again before each click to give a different error. Each click is
			// checked for its tip and for whether the result panel opens.
			Serve(ErrorCode.ERR_INVALID_REQUEST);
			ok.Click();
			GameHost.Frames();
			Assert.Equal("Invalid request.", GameHost.LastTip());
			Assert.False(result.gameObject.activeSelf);

			Serve(ErrorCode.ERR_FAILED);
			ok.Click();
			GameHost.Frames();
			Assert.Equal("The request failed.", GameHost.LastTip());
			Assert.False(result.gameObject.activeSelf);

			Serve(ErrorCode.ERR_EUQIPSAMEBUFF);
			ok.Click();
			GameHost.Frames();
			Assert.Equal("The equip already has this stunt.", GameHost.LastTip());
			// ERR_EUQIPSAMEBUFF is the one refusal that still opens the result panel, along with
			// its tip.
			Assert.True(result.gameObject.activeSelf);
			Click(result, "Close");
			Close();
		}

		[Fact]
		public void TheResultContinuesWithTheSameStoneWhileThereAreEnough()
		{
			XEquipItem sword = Wear(10000UL, new uint[0][], Stone(72002, 4002, 3));
			// each stunt takes two stones
			List<EquipStuntArg> requests = Serve(ErrorCode.ERR_SUCCESS, arg =>
			{
				sword.stuntInfo.Tuples.Clear();
				sword.stuntInfo.Tuples.Add(new XEquipStuntTuple { BuffId = 3101, BuffLevel = 3, Type = 1 });
				// UpdateItemCount is keyed by the stack uid 72002, while GetItemCount is keyed by
				// the item ID 4002. Each request takes two stones: 3 becomes 1 here.
				XBagDocument.BagDoc.UpdateItemCount(72002, (int)XBagDocument.BagDoc.GetItemCount(4002) - 2);
			});
			Transform bg = OpenStunt();
			PickStone(bg, 0);
			Press(bg, "BtnOK");
			GameHost.Frames();
			Transform result = View("ItemNew/StuntResultPanel");
			// After the first stunt, 1 of the 2 needed is left, so the result shows it in red.
			Assert.Equal("[ff0000]1[-]/2", Text(result, "Bottom/CostStone"));
			int sent = requests.Count;

			// one stone left of two: continuing shows where to get them; so does the get button, with its tooltip
			Press(result, "Bottom/BtnOK");
			GameHost.Frames();
			Assert.Equal(sent, requests.Count);
			Assert.Equal(4002, XSingleton<UiUtility>.singleton.ItemAccessID);
			// The access ID is reset to 0, so the next check proves the get button set it again.
			XSingleton<UiUtility>.singleton.ItemAccessID = 0;
			Click(result, "Bottom/BtnGet");
			Assert.Equal(4002, XSingleton<UiUtility>.singleton.ItemAccessID);
			Assert.Equal(4002, XSingleton<UiUtility>.singleton.TooltipItemID);

			// with enough again, continuing asks for another stunt with the same stone
			XBagDocument.BagDoc.UpdateItemCount(72002, 4);
			Click(result, "Close");
			PickStone(bg, 0);
			Press(bg, "BtnOK");
			GameHost.Frames();
			Press(result, "Bottom/BtnOK");
			GameHost.Frames();
			Assert.Equal(sent + 2, requests.Count);
			// Continuing reuses the picked stone: keyID 4002 with the Remould type.
			Assert.Equal(4002u, requests[requests.Count - 1].keyID);
			Assert.Equal((uint)EquipStuntReqType.Remould, requests[requests.Count - 1].opType);

			// the server's update takes the last stones: continuing tells they lack and asks nothing
			int tips = XSingleton<UiUtility>.singleton.SystemTips.Count;
			Press(result, "Bottom/BtnOK");
			GameHost.Frames();
			Assert.Equal(sent + 2, requests.Count);
			// With 0 stones left, continuing adds exactly one tip and sends no request.
			Assert.Equal(tips + 1, XSingleton<UiUtility>.singleton.SystemTips.Count);
			Assert.Equal("Not enough Blaze Stunt Stone.", GameHost.LastTip());
			Click(result, "Close");
			Close();
		}

		[Fact]
		public void ChoosingAnotherStuntMakesItActiveOnTheServersWord()
		{
			XEquipItem sword = Wear(10000UL, new[] { new uint[] { 3101, 1, 1 }, new uint[] { 3201, 2, 2 } });
			List<EquipStuntArg> requests = Serve(ErrorCode.ERR_SUCCESS, arg => sword.stuntInfo.ActiveIndex = 1);
			Transform bg = OpenStunt();

			Click(bg, "BtnActivation");
			Transform active = View("ItemNew/StuntActivationPanel");
			Assert.True(active.gameObject.activeSelf);
			Assert.False(active.Find("Empty").gameObject.activeSelf);
			Transform list = active.Find("BagPanel");
			Assert.Equal(2, GameHost.ActiveChildren(list).Count);
			Assert.True(Row(list, "Attr", "Flame Edge I").Find("Sprite").gameObject.activeSelf);
			Assert.False(Row(list, "Attr", "Stone Skin II").Find("Sprite").gameObject.activeSelf);

			// the active one again asks nothing; the other asks for its type
			Click(Row(list, "Attr", "Flame Edge I"), "InfoTpl");
			GameHost.Frames();
			// Clicking the row that is already active sends nothing.
			Assert.Empty(requests);
			Click(Row(list, "Attr", "Stone Skin II"), "InfoTpl");
			GameHost.Frames();

			Assert.Single(requests);
			// Choosing another stunt goes as an Active request, with keyID 2 from that row's
			// tuple.
			Assert.Equal((uint)EquipStuntReqType.Active, requests[0].opType);
			Assert.Equal(2u, requests[0].keyID);
			Assert.False(Row(list, "Attr", "Flame Edge I").Find("Sprite").gameObject.activeSelf);
			Assert.True(Row(list, "Attr", "Stone Skin II").Find("Sprite").gameObject.activeSelf);
			Press(active, "BtnOk");
			Assert.False(active.gameObject.activeSelf);
			// Once the panel is closed with its OK button, the main stunt list marks Stone Skin II
			// as the active row.
			Assert.True(Row(bg.Find("Enchant/StuntList"), "BeforeAttr", "Stone Skin II").Find("Sprite").gameObject.activeSelf);
			Close();
		}
	}
}
