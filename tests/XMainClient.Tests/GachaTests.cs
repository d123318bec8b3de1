/*
 * Exercises the mall's gacha tab through GameHost. A fake server answers every gacha query with
 * fixed cool-downs and rewards. Tests open the mall from the HUD, click its widgets by path and
 * play a draw's cut-scene by advancing the game clock. They then assert on the requests sent, the
 * prices and tips shown and the result frame. The clock matters throughout: OpenMall and
 * PlayCutScene both move it, so a later draw is not blocked by an earlier one. Every test that
 * opens the mall closes it at its end.
 */
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;

namespace XMainClient.Tests
{
	public class GachaTests
	{
		/// <summary>
		/// Read from a fresh request, so the handler registered in Serve matches the client's
		/// message id.
		/// </summary>
		private static readonly uint GachaType = new RpcC2G_querygacha().GetRpcType();

		/// <summary>
		/// Fixed uids let SetTickets remove the previous stacks before adding new ones.
		/// </summary>
		private const ulong TicketUID = 610010001UL;

		private const ulong TenTicketUID = 610020001UL;

		private static XGachaDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XGachaDocument>(XGachaDocument.uuID);
			}
		}

		private static Transform Gacha
		{
			get
			{
				return GameMallDlg.singleton._gachaHandler.transform;
			}
		}

		// The server's gacha: each gacha's free draw cool-down, and a draw's rewards (Frost Elf, then
		// Dragon Helms).
		private static List<GachaArg> Serve(uint spriteCD, uint equipCD = 300u)
		{
			// Both cool-downs are in seconds: 600 shows as "Free in 10:00" and 300 as "05:00". The
			// reward count follows the query: ten for a ten-draw, none for an info query, and one
			// for any other, including the free draw.
			List<GachaArg> requests = new List<GachaArg>();
			GameHost.Server.Handle<GachaArg, GachaRes>(GachaType, arg =>
			{
				requests.Add(arg);
				GachaRes res = new GachaRes();
				res.error = ErrorCode.ERR_SUCCESS;
				res.gachainfo.Add(new GachaTypeInfo { type = 1u, last_start_cd_time = spriteCD });
				res.gachainfo.Add(new GachaTypeInfo { type = 2u, last_start_cd_time = equipCD });
				int count = arg.query_type == GachaQueryType.GachaLotteryTen ? 10 : (arg.query_type == GachaQueryType.GachaQueryInfo ? 0 : 1);
				for (int i = 0; i < count; i++)
				{
					res.rewards.Add(new ItemBrief { itemID = i == 0 ? 50002u : 2002u, itemCount = 1u });
				}
				return res;
			});
			return requests;
		}

		private static void SetTickets(int once, int ten)
		{
			// Removing both uids first makes the counts absolute; a count of 0 leaves that ticket
			// out.
			XBagDocument.BagDoc.RemoveItems(new List<ulong> { TicketUID, TenTicketUID });
			List<XItem> items = new List<XItem>();
			if (once > 0)
			{
				items.Add(new XItem { uid = TicketUID, itemID = 61001, itemCount = once });
			}
			if (ten > 0)
			{
				items.Add(new XItem { uid = TenTicketUID, itemID = 61002, itemCount = ten });
			}
			XBagDocument.BagDoc.AddItems(items);
		}

		// The player, in the hall, taps the gacha's HUD icon: the mall opens at its gacha tab, past the
		// three seconds a draw waits after the one before.
		private static void OpenMall(uint level = 30u)
		{
			GameHost.Frames(1, 3f);
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Level = level;
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_GameMall_Gacha);
			// The last frame delivers the answer to the info query the tab sends on opening, as
			// the first test checks.
			GameHost.EnterScene(1u);
			GameHost.Widget<XUIButton>(XMainInterface.singleton.uiBehaviour.m_SysGrid, "XSys_GameMall_Gacha").Click();
			GameHost.Frames();
		}

		private static T W<T>(string path) where T : Component
		{
			return GameHost.Widget<T>(Gacha, path);
		}

		// Runs the cut-scene to its end and the result frame's items in.
		private static void PlayCutScene()
		{
			// The 0.1s step starts the cut-scene, which hides the mall, and the DefaultLength step
			// ends it, bringing back the mall and the result frame. The 4s step covers the wait
			// before the result items appear, which the once-draw test sees after 1s. Together the
			// steps pass three seconds, so a draw after this is not ignored.
			GameHost.Frames(1, 0.1f);
			GameHost.Frames(1, XCutScene.DefaultLength);
			GameHost.Frames(1, 4f);
		}

		private static List<Transform> ResultItems()
		{
			// Only clones of ResultTpl count; the frame's other active children are dropped.
			List<Transform> items = GameHost.ActiveChildren(Gacha.Find("ResultFrame"));
			items.RemoveAll(t => t.name != "ResultTpl(Clone)");
			return items;
		}

		private static string Cost(int count, int itemID)
		{
			return XLabelSymbolHelper.FormatCostWithIconBlank(count, (ItemEnum)itemID);
		}

		/// <summary>
		/// With no tickets both prices are in item 7. The sprite gacha comes first and is shown,
		/// the equip gacha is second, and the third slot is hidden at level 30. The once button's
		/// ID holds the query type its click sends.
		/// </summary>
		[Fact]
		public void OpeningTheGachaTabAsksForTheInfoAndShowsEachGachaWithItsCosts()
		{
			List<GachaArg> requests = Serve(600u);
			SetTickets(0, 0);

			OpenMall();

			Assert.Equal(GachaQueryType.GachaQueryInfo, requests[requests.Count - 1].query_type);
			XUITexture first = W<XUITexture>("List/Part01/01/MinBanner");
			XUITexture second = W<XUITexture>("List/Part01/02/MinBanner");
			Assert.Equal(1ul, first.ID);
			Assert.Equal("atlas/UI/common/Pic/mini_sprite", first.texturePath);
			Assert.Equal(2ul, second.ID);
			Assert.Equal("atlas/UI/common/Pic/mini_equip", second.texturePath);
			Assert.False(Gacha.Find("List/Part01/03").gameObject.activeSelf);
			Assert.Equal("atlas/UI/common/Pic/banner_sprite", W<XUITexture>("MainBanner").texturePath);
			Assert.Equal(Cost(150, 7), W<XUILabelSymbol>("Button/once/price/num").InputText);
			Assert.Equal(Cost(1350, 7), W<XUILabelSymbol>("Button/ten/price/num").InputText);
			Assert.Equal("ten_sprite", W<XUISprite>("Button/TIP").spriteName);
			Assert.Equal("Free in 10:00", W<XUILabelSymbol>("Button/Tip2").InputText);
			Assert.Equal((ulong)GachaQueryType.GachaLotteryOne, W<XUISprite>("Button/once").ID);
			GameMallDlg.singleton.SetVisible(false, true);
		}

		/// <summary>
		/// An item added beforehand fills the show-item queue, and the draw empties it. The camera
		/// is on during the cut-scene and off after it. The mall hides 0.1s in and returns at
		/// DefaultLength with the result frame, whose single item appears a second later with the
		/// block hidden. OK hides the frame and clears ShowGachaResultFrame.
		/// </summary>
		[Fact]
		public void DrawingOnceShowsTheRewardInTheResultFrameWhenTheCutSceneEnds()
		{
			List<GachaArg> requests = Serve(600u);
			SetTickets(0, 0);
			OpenMall();
			XShowGetItemDocument got = XDocuments.GetSpecificDocument<XShowGetItemDocument>(XShowGetItemDocument.uuID);
			XBagDocument.BagDoc.AddItems(new List<XItem> { new XItem { uid = 500020001UL, itemID = 50002, itemCount = 1 } });
			Assert.NotEmpty(got.ItemQueue);

			W<XUISprite>("Button/once").Click();
			GameHost.Frames();

			Assert.Equal(GachaQueryType.GachaLotteryOne, requests[requests.Count - 1].query_type);
			Assert.Equal(1u, requests[requests.Count - 1].type);
			Assert.Empty(got.ItemQueue);
			Assert.Equal("CutScene/Spirit_lottery_cutscene_fall_diamond_JP_Niudan", XSingleton<XCutScene>.singleton.CurrentPath);
			Assert.True(XSingleton<XScene>.singleton.GameCamera.UnityCamera.enabled);
			GameHost.Frames(1, 0.1f);
			Assert.False(GameMallDlg.singleton.IsVisible());

			GameHost.Frames(1, XCutScene.DefaultLength);
			Assert.True(GameMallDlg.singleton.IsVisible());
			Assert.False(XSingleton<XScene>.singleton.GameCamera.UnityCamera.enabled);
			Assert.True(Gacha.Find("ResultFrame").gameObject.activeSelf);
			Assert.Equal("You drew", W<XUILabel>("ResultFrame/line/t").GetText());
			GameHost.Frames(1, 1f);
			List<Transform> items = ResultItems();
			Assert.Single(items);
			Assert.Equal("sprite_frost", items[0].Find("ItemTpl/Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal(50002ul, items[0].Find("ItemTpl/Icon").GetComponent<XUISprite>().ID);
			Assert.False(Gacha.Find("ResultFrame/Block").gameObject.activeSelf);

			W<XUIButton>("ResultFrame/OkButton").Click();
			Assert.False(Gacha.Find("ResultFrame").gameObject.activeSelf);
			Assert.False(Doc.ShowGachaResultFrame);
			XBagDocument.BagDoc.RemoveItems(new List<ulong> { 500020001UL });
			GameMallDlg.singleton.SetVisible(false, true);
		}

		/// <summary>
		/// The ten button first asks through the modal dialog, whose text carries the ten-draw
		/// cost; the request is sent only after OK. The tenth item is a helm, since only the first
		/// reward Serve builds differs.
		/// </summary>
		[Fact]
		public void DrawingTenAsksFirstThenShowsTheTenRewards()
		{
			List<GachaArg> requests = Serve(600u);
			SetTickets(0, 0);
			OpenMall();

			W<XUISprite>("Button/ten").Click();
			Assert.True(ModalDlg.singleton.IsVisible());
			Assert.Equal("Draw ten times for " + Cost(1350, 7) + "?", ModalDlg.singleton.uiBehaviour.m_Content.GetText());
			((XUIButton)ModalDlg.singleton.uiBehaviour.m_OKButton).Click();
			GameHost.Frames();
			PlayCutScene();

			Assert.False(ModalDlg.singleton.IsVisible());
			Assert.Equal(GachaQueryType.GachaLotteryTen, requests[requests.Count - 1].query_type);
			Assert.Equal(1u, requests[requests.Count - 1].type);
			Assert.Equal("You drew ten times", W<XUILabel>("ResultFrame/line/t").GetText());
			Assert.Equal(10, ResultItems().Count);
			Assert.Equal("icon_helm", ResultItems()[9].Find("ItemTpl/Icon").GetComponent<XUISprite>().spriteName);
			GameMallDlg.singleton.SetVisible(false, true);
		}

		/// <summary>
		/// A second click one frame after the first sends nothing. PlayCutScene then moves the
		/// clock more than three seconds, so the click after it is sent: one request in total
		/// beyond the first.
		/// </summary>
		[Fact]
		public void ASecondDrawWithinThreeSecondsIsIgnored()
		{
			List<GachaArg> requests = Serve(600u);
			SetTickets(0, 0);
			OpenMall();
			W<XUISprite>("Button/once").Click();
			GameHost.Frames();
			int sent = requests.Count;

			W<XUISprite>("Button/once").Click();
			GameHost.Frames();
			Assert.Equal(sent, requests.Count);

			PlayCutScene();
			W<XUIButton>("ResultFrame/OkButton").Click();
			W<XUISprite>("Button/once").Click();
			GameHost.Frames();
			PlayCutScene();
			Assert.Equal(sent + 1, requests.Count);
			GameMallDlg.singleton.SetVisible(false, true);
		}

		/// <summary>
		/// The drop list has three prizes, each with its own quality frame; the help button opens
		/// the probabilities tip.
		/// </summary>
		[Fact]
		public void TheDropListShowsEachPrizeInItsQualityAndTheTipShowsTheProbabilities()
		{
			Serve(600u);
			OpenMall();

			W<XUIButton>("Button/ShopBtn").Click();

			Assert.True(Gacha.Find("GiftWindow").gameObject.activeSelf);
			List<Transform> prizes = GameHost.ActiveChildren(Gacha.Find("GiftWindow/ItemList"));
			Assert.Equal(3, prizes.Count);
			Assert.Equal("sprite_flame", prizes[0].Find("Icon").GetComponent<XUISprite>().spriteName);
			Assert.Equal("kuang_dj_3", prizes[0].Find("Quality").GetComponent<XUISprite>().spriteName);
			Assert.Equal("kuang_dj_4", prizes[1].Find("Quality").GetComponent<XUISprite>().spriteName);
			Assert.Equal("kuang_dj_2", prizes[2].Find("Quality").GetComponent<XUISprite>().spriteName);

			W<XUISprite>("Button/Sprite").Click();

			Assert.True(XCommonHelpTipView.singleton.IsVisible());
			Assert.Equal("Probabilities", XCommonHelpTipView.singleton.uiBehaviour.m_Title.GetText());
			Assert.Equal("Frost Elf 5%, Flame Elf 25%, Dragon Helm 70%", XCommonHelpTipView.singleton.uiBehaviour.m_Content.GetText());
			XCommonHelpTipView.singleton.SetVisible(false, true);
			GameMallDlg.singleton.SetVisible(false, true);
		}

		/// <summary>
		/// GameHost records the sent click protocol by its id. The pushed notification must then be
		/// handled without adding to the debug errors counted before it.
		/// </summary>
		[Fact]
		public void TheClickNotificationIsSentAndTheServersReachesItsHandler()
		{
			GameHost.Boot();
			PtcC2G_GachaClicked clicked = new PtcC2G_GachaClicked();
			clicked.Data.click_type = 2u;

			XSingleton<XClientNetwork>.singleton.Send(clicked);

			Assert.Equal(2u, GameHost.Server.LastSent<gachaclickinfo>(clicked.GetProtoType()).click_type);

			int errors = XSingleton<XDebug>.singleton.Errors.Count;
			click_notify_info ntf = new click_notify_info();
			ntf.type.Add(1u);
			ntf.can_clicked.Add(1u);
			GameHost.Server.Push(new PtcG2C_GachaClickNtf().GetProtoType(), ntf);
			GameHost.Frames();
			Assert.Equal(errors, XSingleton<XDebug>.singleton.Errors.Count);
		}

		/// <summary>
		/// The handler's lambda captures the variable error, so assigning a new value changes the
		/// next reply without registering again. An error shows its tip and no result frame, even
		/// after three more seconds.
		/// </summary>
		[Fact]
		public void AnErrorCodeFromTheServerShowsAsATipAndNoResult()
		{
			Serve(600u);
			SetTickets(0, 0);
			OpenMall();
			ErrorCode error = ErrorCode.ERR_ITEM_NOT_ENOUGH;
			GameHost.Server.Handle<GachaArg, GachaRes>(GachaType, arg => new GachaRes { error = error });

			W<XUISprite>("Button/once").Click();
			GameHost.Frames();

			Assert.Equal("Not enough items.", GameHost.LastTip());
			Assert.False(Doc.ShowGachaResultFrame);
			GameHost.Frames(1, 3f);
			Assert.False(Gacha.Find("ResultFrame").gameObject.activeSelf);

			error = ErrorCode.ERR_INVALID_REQUEST;
			W<XUISprite>("Button/once").Click();
			GameHost.Frames();
			Assert.Equal("Invalid request.", GameHost.LastTip());
			GameMallDlg.singleton.SetVisible(false, true);
		}

		/// <summary>
		/// OpenMall is called twice without closing, and the level set by the second call decides
		/// the tabs. At 70 the third slot holds gacha 4 and there is no fourth, so the down arrow
		/// is hidden.
		/// </summary>
		[Fact]
		public void TheTabsShowTheGachasOfThisTabOpenAtThePlayersLevelAndTime()
		{
			Serve(600u);

			// the equip gacha opens at level 20; the new year one is over, the master one opens at
			// 70, the fashion one is another tab's
			OpenMall(10u);
			Assert.True(Gacha.Find("List/Part01/01").gameObject.activeSelf);
			Assert.False(Gacha.Find("List/Part01/02").gameObject.activeSelf);

			OpenMall(70u);
			Assert.True(Gacha.Find("List/Part01/03").gameObject.activeSelf);
			Assert.Equal(4ul, W<XUITexture>("List/Part01/03/MinBanner").ID);
			Assert.False(Gacha.Find("List/Part01/04").gameObject.activeSelf);
			Assert.False(Gacha.Find("List/Container/arrow_down").gameObject.activeSelf);
			GameMallDlg.singleton.SetVisible(false, true);
		}

		/// <summary>
		/// Clicking the second banner sends an info query for type 2 and moves the selection light.
		/// The main banner, the once price and the 05:00 from Serve's default 300s cool-down
		/// follow, and a draw then goes to type 2.
		/// </summary>
		[Fact]
		public void ClickingATabAsksForItsInfoShowsItsCostsAndDrawsFromIt()
		{
			List<GachaArg> requests = Serve(600u);
			SetTickets(0, 0);
			OpenMall();

			W<XUITexture>("List/Part01/02/MinBanner").Click();
			GameHost.Frames();

			Assert.Equal(GachaQueryType.GachaQueryInfo, requests[requests.Count - 1].query_type);
			Assert.Equal(2u, requests[requests.Count - 1].type);
			Assert.True(W<XUISprite>("List/Part01/02/selectLight").IsVisible());
			Assert.False(W<XUISprite>("List/Part01/01/selectLight").IsVisible());
			Assert.Equal("atlas/UI/common/Pic/banner_equip", W<XUITexture>("MainBanner").texturePath);
			Assert.Equal(Cost(200, 7), W<XUILabelSymbol>("Button/once/price/num").InputText);
			Assert.Equal("Free in 05:00", W<XUILabelSymbol>("Button/Tip2").InputText);

			W<XUISprite>("Button/once").Click();
			GameHost.Frames();
			PlayCutScene();
			Assert.Equal(GachaQueryType.GachaLotteryOne, requests[requests.Count - 1].query_type);
			Assert.Equal(2u, requests[requests.Count - 1].type);
			GameMallDlg.singleton.SetVisible(false, true);
		}

		/// <summary>
		/// With three once-tickets and one ten-ticket, each button costs one ticket of its kind,
		/// and the ten-draw confirmation names the ticket. After the tickets are removed, the test
		/// closes and reopens the mall before checking the coin prices.
		/// </summary>
		[Fact]
		public void TicketsInTheBagArePaidBeforeDragonCoins()
		{
			Serve(600u);
			SetTickets(3, 1);

			OpenMall();

			Assert.Equal(Cost(1, 61001), W<XUILabelSymbol>("Button/once/price/num").InputText);
			Assert.Equal(Cost(1, 61002), W<XUILabelSymbol>("Button/ten/price/num").InputText);
			// with a ticket the tip tells how many the player has, not the free draw's cool-down
			XUILabelSymbol tip = W<XUILabelSymbol>("Button/Tip2");
			Assert.True(tip.gameObject.activeSelf);
			Assert.Equal(XLabelSymbolHelper.FormatSmallIcon(61001) + " 1 (have 3)", tip.InputText);
			W<XUISprite>("Button/ten").Click();
			Assert.Equal("Draw ten times for " + Cost(1, 61002) + "?", ModalDlg.singleton.uiBehaviour.m_Content.GetText());
			ModalDlg.singleton.SetVisible(false, true);

			// the tickets are gone: the mall, closed and opened again, asks for coins
			SetTickets(0, 0);
			W<XUIButton>("Bg/Close").Click();
			OpenMall();
			Assert.Equal(Cost(150, 7), W<XUILabelSymbol>("Button/once/price/num").InputText);
			Assert.Equal(Cost(1350, 7), W<XUILabelSymbol>("Button/ten/price/num").InputText);
			GameMallDlg.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheFreeDrawCountsDownThenIsFreeAndIsDrawnAsSuch()
		{
			// A 2s cool-down reads 00:02, then 00:01 after 0.9s, and is over after 1.2s more (2.1s
			// in all). At that point the tip hides and the price reads Free.
			List<GachaArg> requests = Serve(2u);
			SetTickets(0, 0);
			OpenMall();
			XUILabelSymbol tip = W<XUILabelSymbol>("Button/Tip2");
			Assert.Equal("Free in 00:02", tip.InputText);

			// (steps off whole seconds: the game's float clock is not exact)
			GameHost.Frames(1, 0.9f);
			Assert.Equal("Free in 00:01", tip.InputText);
			GameHost.Frames(1, 1.2f);
			Assert.False(tip.gameObject.activeSelf);
			Assert.Equal("Free", W<XUILabelSymbol>("Button/once/price/num").InputText);

			// Replaces the handler, so the server now reports no cool-down and the new list
			// catches the free draw's request, sent as GachaLotteryCD after the three-second gap.
			requests = Serve(0u);
			GameHost.Frames(1, 3f);
			W<XUISprite>("Button/once").Click();
			GameHost.Frames();
			PlayCutScene();
			Assert.Equal(GachaQueryType.GachaLotteryCD, requests[requests.Count - 1].query_type);
			// the server's info now says free: the button stays a free draw
			Assert.Equal("Free", W<XUILabelSymbol>("Button/once/price/num").InputText);
			Assert.Equal((ulong)GachaQueryType.GachaLotteryCD, W<XUISprite>("Button/once").ID);
			GameMallDlg.singleton.SetVisible(false, true);
		}
	}
}
