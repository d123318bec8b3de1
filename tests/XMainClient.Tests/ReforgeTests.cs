/*
 * Drives the equip-reforge screens through a booted client and a scripted server, one scenario per
 * test. Helpers set the player's gold, put an equip with given random attributes into its slot,
 * and register a server handler that records each reforge request. The handler answers a reforge
 * with a trial and, on a replace, writes the trial into the equip. Each test opens the reforge
 * from the HUD and the worn equip's tooltip, presses buttons a frame apart, and reads labels, rows
 * and document state. Tests then close every dialog, because the dialogs, document and bag are
 * singletons shared across tests.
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
	public class ReforgeTests
	{
		/// <summary>
		/// The reforge RPC's type keys both the fake server's handler and its sent-message count.
		/// </summary>
		private static readonly uint ReforgeType = new RpcC2G_EquipReforge().GetRpcType();

		/// <summary>
		/// Item ID of the gold currency: it is set as a virtual item and expected back as the item
		/// the player is shown how to get.
		/// </summary>
		private const int Gold = 1;

		private const int Sword = 2001;

		private const int Helm = 2002;

		private const int SwordII = 2003;

		/// <summary>
		/// Read anew on each use, as are Handler and ReplaceDlg, so they always reflect the current
		/// singletons.
		/// </summary>
		private static XEquipReforgeDoc Doc
		{
			get
			{
				return XEquipReforgeDoc.Doc;
			}
		}

		private static XEquipReforgeHandler Handler
		{
			get
			{
				// This stays null until the item dialog has built its reforge handler, which is
				// why one test checks for null before asking if it is visible.
				return ItemSystemDlg.singleton._equipReforgeHandler;
			}
		}

		private static XEquipReforgeReplaceDlg ReplaceDlg
		{
			get
			{
				return XEquipReforgeReplaceDlg.singleton;
			}
		}

		/// <summary>
		/// An attribute as the equip stores it, with its display colour given as a hex string.
		/// </summary>
		private static XAuthenticTuple Attr(uint attrID, uint value, uint quality, string color)
		{
			XAuthenticTuple tuple = new XAuthenticTuple();
			tuple.AttrId = attrID;
			tuple.AttrValue = value;
			tuple.Quality = quality;
			tuple.Color = color;
			return tuple;
		}

		/// <summary>
		/// An attribute in the server's reply form: num1 carries the attribute ID and num2 its
		/// value, and the colour is left to the client to derive from the quality.
		/// </summary>
		private static AuthenticAttr NewAttr(uint attrID, uint value, uint quality)
		{
			AuthenticAttr attr = new AuthenticAttr();
			attr.type = (uint)EquipReforgeDataType.RAND_ALL_VALUE_PERCENT;
			attr.num1 = attrID;
			attr.num2 = value;
			attr.quality = quality;
			return attr;
		}

		private static void SetGold(ulong count)
		{
			// The host is booted before the bag is touched.
			GameHost.Boot();
			XBagDocument.BagDoc.SetVirtualItem(Gold, count);
		}

		// The player's equip, worn in its slot (a sword in slot 0), its random attributes and their power point.
		private static XEquipItem Wear(ulong uid, int itemID, ulong ppt, params XAuthenticTuple[] attrs)
		{
			// the power rules of the default profession
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Profession = RoleType.ROLE_WUTONG;
			// The profession is set before booting so that the power rules it selects are the ones
			// in effect.
			GameHost.Boot();
			XEquipItem equip = (XEquipItem)XBagDocument.MakeXItem(itemID);
			equip.uid = uid;
			equip.authenticInfo.RandAttr.AddRange(attrs);
			equip.authenticInfo.PPT = ppt;
			// The slot comes from the item's equip config, so each item ID lands in its own slot
			// and replaces whatever was worn there.
			XBagDocument.BagDoc.SetEquip(XBagDocument.GetEquipConf(itemID).EquipPos, equip);
			return equip;
		}

		// The server's reforge: a trial of these attributes; a replace takes the trial into the equip,
		// as the server's item notification does. The requests come back in the list.
		private static List<EquipReforgeArg> Serve(XEquipItem equip, params AuthenticAttr[] trial)
		{
			List<EquipReforgeArg> requests = new List<EquipReforgeArg>();
			// Every request is recorded before the reply is built, so requests[0] is the first
			// press, requests[1] the second, and so on.
			GameHost.Server.Handle<EquipReforgeArg, EquipReforgeRes>(ReforgeType, arg =>
			{
				requests.Add(arg);
				EquipReforgeRes res = new EquipReforgeRes();
				res.errorCode = ErrorCode.ERR_SUCCESS;
				res.authenticAttr = new ItemAuthentic();
				if (arg.opType == (uint)EquipReforgeReqType.Reforge)
				{
					// A reforge only returns the trial and leaves the equip as it was; a test that
					// never replaces keeps the old attributes.
					res.authenticAttr.attrs.AddRange(trial);
				}
				else
				{
					// Any other operation is treated as a replace: the equip's attributes are
					// rebuilt from the trial, and each colour comes from the document's quality
					// colour, so a quality-3 attribute of 200 shows as "[c46bff]200[-]".
					equip.authenticInfo.RandAttr.Clear();
					foreach (AuthenticAttr attr in trial)
					{
						equip.authenticInfo.RandAttr.Add(Attr(attr.num1, attr.num2, attr.quality, Doc.GetAttrColor(attr.quality)));
					}
				}
				return res;
			});
			return requests;
		}

		// The player opens the item dialog from the HUD and, from the worn sword's tooltip, its reforge.
		private static XEquipReforgeHandler OpenReforge()
		{
			GameHost.ClickSysIcon(XSysDefine.XSys_Equip_Reforge);
			// The reforge is opened from slot 0, so every test that uses this needs its reforged
			// sword worn there.
			GameHost.Widget<XUISprite>(ItemSystemDlg.singleton._equipHandler.transform, "Equip0/Icon").Click();
			TooltipButton("Reforge").Click();
			return Handler;
		}

		private static void CloseAll()
		{
			// The modal, the trial dialog and the item dialog are all hidden so that the next test
			// starts with nothing shown.
			XSingleton<UiUtility>.singleton.CloseModalDlg();
			ReplaceDlg.SetVisible(false, true);
			ItemSystemDlg.singleton.SetVisible(false, true);
		}

		// A button's click, once its cool-down (half a second) is over; then the reply's frame.
		private static void Press(Transform root, string path)
		{
			GameHost.Frames(16);
			GameHost.Widget<XUIButton>(root, path).Click();
			GameHost.Frames();
		}

		private static List<Transform> Rows(Transform parent)
		{
			return GameHost.ActiveChildren(parent);
		}

		// The reforge's attribute rows in the order shown: its pool takes copies back in any order,
		// and each row's lock holds the row's index.
		private static List<Transform> AttrRows(Transform handler)
		{
			List<Transform> rows = Rows(handler.Find("AttrParent"));
			// Rows are sorted in ascending order of their lock's ID, so rows[i] is the equip's
			// i-th shown attribute whatever order the pool returned them in.
			rows.Sort((a, b) => GameHost.Widget<XUISprite>(a, "Lock/Lock").ID.CompareTo(GameHost.Widget<XUISprite>(b, "Lock/Lock").ID));
			return rows;
		}


		[Fact]
		public void OpeningTheReforgeShowsTheEquipsAttributesTheirColoursAndTheCost()
		{
			SetGold(5000UL);
			// An attribute of type RAND_NEW; the screen must leave it out.
			XAuthenticTuple taken = Attr(3, 10, 1, "5ce35c");
			taken.Type = (uint)AttrType.RAND_NEW;
			XAuthenticTuple raised = Attr(3, 60, 4, "ff9c00");
			// The add-percent and add-quality fields produce a second, coloured "+10%" part in the
			// value label.
			raised.AddPercent = 10;
			raised.AddQuality = 3;
			Wear(90101, Sword, 30UL, Attr(1, 120, 2, "3fa9ff"), taken, raised);

			Transform ui = OpenReforge().transform;

			Assert.True(Handler.IsVisible());
			Assert.Equal("icon_sword", GameHost.Widget<XUISprite>(ui, "Top/SmeltItem/Icon").spriteName);
			Assert.Equal("3 of one attribute: each +20%", Text(ui, "Top/Tips2"));
			// the attribute not yet taken on is left out; the maximum is the table's power point (50) over the coefficient
			List<Transform> rows = AttrRows(ui);
			Assert.Equal(2, rows.Count);
			Assert.Equal("Max HP", Text(rows[0], "Name"));
			Assert.Equal("[3fa9ff]120[-]", Text(rows[0], "Value"));
			Assert.Equal("120/250", Text(rows[0], "MaxValue"));
			// 120 / 250 = 0.48 fills the bar.
			Assert.Equal(0.48f, GameHost.Widget<XUIProgress>(rows[0], "Progress").value, 3);
			Assert.Equal("Max MP", Text(rows[1], "Name"));
			// The add-quality of 3 colours the percent in the quality-3 colour, the one the trial
			// test shows for a quality-3 value.
			Assert.Equal("[ff9c00]60[-] [c46bff]+10%[-]", Text(rows[1], "Value"));
			Assert.Equal("60/166", Text(rows[1], "MaxValue"));
			Assert.True(Shown(rows[1], "Lock/UnLock"));
			Assert.False(Shown(rows[1], "Lock/Lock"));
			// With no lock this sword's reforge costs 1000 gold.
			Assert.Equal("1000", Text(ui, "Bottom/NeedGoldLab"));
			Assert.Equal("icon_gold_s", GameHost.Widget<XUISprite>(ui, "Bottom/NeedGoldLab/Icon").spriteName);
			CloseAll();
		}

		[Fact]
		public void AReforgeShowsTheServersTrialAndReplaceTakesItIntoTheEquip()
		{
			SetGold(5000UL);
			XEquipItem equip = Wear(90102, Sword, 30UL, Attr(1, 120, 2, "3fa9ff"), Attr(3, 60, 2, "3fa9ff"));
			// A base change of 200 HP on the equip; the trial's power counts the raise on this
			// base.
			equip.changeAttr.Add(new XItemChangeAttr { AttrID = 1, AttrValue = 200 });
			List<EquipReforgeArg> requests = Serve(equip, NewAttr(1, 200, 3), NewAttr(3, 90, 4));
			Transform handler = OpenReforge().transform;

			Press(handler, "Bottom/ReforgeBtn");
			GameHost.Frames(20);

			Assert.Equal((uint)EquipReforgeReqType.Reforge, requests[0].opType);
			Assert.Equal(90102ul, requests[0].equipUid);
			// The trial opens in its own dialog, with the equip's attributes on the left and the
			// trial on the right.
			Assert.True(ReplaceDlg.IsVisible());
			Transform ui = ReplaceDlg.uiBehaviour.transform;
			List<Transform> left = Rows(ui.Find("Left/AttrParent"));
			List<Transform> right = Rows(ui.Find("Right/AttrParent"));
			Assert.Equal("[3fa9ff]120[-]", Text(left[0], "Value"));
			Assert.Equal("[c46bff]200[-]", Text(right[0], "Value"));
			Assert.Equal("200/250", Text(right[0], "MaxValue"));
			Assert.Equal("[ff9c00]90[-]", Text(right[1], "Value"));
			// 200 x 0.2 + 90 x 0.3, and the base 200 HP raised 20% for two attributes: 75 against 30
			Assert.Equal("Power:30", Text(ui, "Left/AttackValue/Att"));
			// 200 x 0.2 = 40, 90 x 0.3 = 27, and 20% of the base 200 HP is 40, which x 0.2 = 8, so
			// 40 + 27 + 8 = 75. The left side shows the equip's stored power point, 30.
			Assert.Equal("Power:75", Text(ui, "Right/AttackValue/Att"));
			Assert.True(Shown(ui, "Right/AttackValue/Up"));

			Press(ui, "Bottom/ReplaceBtn");
			GameHost.Frames(20);

			Assert.Equal((uint)EquipReforgeReqType.Replace, requests[1].opType);
			left = Rows(ui.Find("Left/AttrParent"));
			Assert.Equal("[c46bff]200[-]", Text(left[0], "Value"));
			Assert.Equal("[ff9c00]90[-]", Text(left[1], "Value"));
			// After the replace the trial is gone, so the right side empties and there is nothing
			// left to replace.
			Assert.Empty(Rows(ui.Find("Right/AttrParent")));
			Assert.False(Shown(ui, "Bottom/ReplaceBtn"));
			// The document's data follows the equip, which the server's replace rewrote.
			Assert.Equal(200u, Doc.ReforgeDataList[0].AttrValue);

			// closing the trial shows the new attributes in the reforge under it
			Press(ui, "ButtonClose");
			Assert.False(ReplaceDlg.IsVisible());
			Assert.Equal("[c46bff]200[-]", Text(AttrRows(handler)[0], "Value"));
			CloseAll();
		}

		[Fact]
		public void LockingAnAttributeTakesTheCostOfOneLockAndUnlockingGivesItBack()
		{
			SetGold(5000UL);
			Wear(90103, Sword, 30UL, Attr(1, 120, 2, "3fa9ff"), Attr(3, 60, 2, "3fa9ff"));
			Transform ui = OpenReforge().transform;
			Transform row = AttrRows(ui)[0];

			// Clicking the open lock locks row 0; clicking the closed lock at step two unlocks it.
			GameHost.Widget<XUISprite>(row, "Lock/UnLock").Click();

			Assert.True(Shown(row, "Lock/Lock"));
			Assert.False(Shown(row, "Lock/UnLock"));
			// One lock raises this sword's cost from 1000 to 3000.
			Assert.Equal("3000", Text(ui, "Bottom/NeedGoldLab"));
			Assert.Equal(1, Doc.GetLockSlotsCount());

			GameHost.Widget<XUISprite>(row, "Lock/Lock").Click();

			Assert.True(Shown(row, "Lock/UnLock"));
			Assert.False(Shown(row, "Lock/Lock"));
			Assert.Equal("1000", Text(ui, "Bottom/NeedGoldLab"));
			Assert.Equal(0, Doc.GetLockSlotsCount());
			CloseAll();
		}

		[Fact]
		public void TooLittleOfTheCostShowsWhereToGetItAndSendsNothing()
		{
			// 999 gold is one short of the 1000 cost.
			SetGold(999UL);
			Wear(90104, Sword, 30UL, Attr(1, 120, 2, "3fa9ff"));
			Transform ui = OpenReforge().transform;
			// Cleared first, so the check below shows that the press itself set the access item to
			// gold.
			XSingleton<UiUtility>.singleton.ItemAccessID = 0;
			int sent = GameHost.Server.CountSent(ReforgeType);

			Press(ui, "Bottom/ReforgeBtn");

			Assert.Equal("Not enough Gold.", GameHost.LastTip());
			Assert.Equal(Gold, XSingleton<UiUtility>.singleton.ItemAccessID);
			// The sent count is unchanged: the press never reached the server.
			Assert.Equal(sent, GameHost.Server.CountSent(ReforgeType));
			CloseAll();
		}

		[Fact]
		public void AWornEquipsTooltipShowsReforgeAndStuntWhereTheyApplyAndReforgeOpensItsReforge()
		{
			SetGold(5000UL);
			// Worn by slot number without Wear, so the profession is not set here.
			XEquipItem sword = (XEquipItem)XBagDocument.MakeXItem(Sword);
			sword.uid = 90105;
			sword.authenticInfo.RandAttr.Add(Attr(1, 120, 2, "3fa9ff"));
			XEquipItem helm = (XEquipItem)XBagDocument.MakeXItem(Helm);
			helm.uid = 90106;
			XBagDocument.BagDoc.SetEquip(0, sword);
			XBagDocument.BagDoc.SetEquip(1, helm);
			// Stunt is opened so that its tooltip button can appear on the sword.
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Equip_Stunt);
			GameHost.ClickSysIcon(XSysDefine.XSys_Equip_Reforge);
			Transform frame = ItemSystemDlg.singleton._equipHandler.transform;
			GameHost.Widget<XUISprite>(frame, "Equip1/Icon").Click();
			Assert.Equal(helm, XSingleton<UiUtility>.singleton.TooltipItem);
			// The helm, which has no random attributes, gets no tooltip buttons at all.
			Assert.Empty(XSingleton<UiUtility>.singleton.TooltipButtons);
			GameHost.Widget<XUISprite>(frame, "Equip0/Icon").Click();

			Assert.NotNull(TooltipButton("Stunt"));
			Assert.False(TooltipButton("Reforge").RedPoint);
			TooltipButton("Reforge").Click();

			Assert.True(Handler.IsVisible());
			// Reforge from the tooltip selects the clicked equip, not just the screen.
			Assert.Equal(90105ul, Doc.SelectUid);
			Assert.Single(AttrRows(Handler.transform));
			// The slots are emptied again because the bag is shared with later tests.
			XBagDocument.BagDoc.SetEquip(0, null);
			XBagDocument.BagDoc.SetEquip(1, null);
			CloseAll();
		}

		[Fact]
		public void OnlyAReforgeableEquipOfTheBagOpensTheReforgeAndOnlyInTheItemDialog()
		{
			// The helm is worn with a power point of 0 and one attribute, yet it is refused below;
			// the sword is accepted.
			Wear(90107, Helm, 0UL, Attr(1, 80, 1, "5ce35c"));
			Wear(90108, Sword, 30UL, Attr(1, 120, 2, "3fa9ff"));
			// All dialogs are closed first, so the selections below happen with no item dialog
			// shown.
			CloseAll();

			// not reforgeable: a tip, and nothing is selected
			ulong before = Doc.SelectUid;
			Doc.SelectEquip(90107);
			Assert.Equal("This equip can't be reforged.", GameHost.LastTip());
			Assert.Equal(before, Doc.SelectUid);

			// an item the player has not: nothing
			Doc.SelectEquip(123456);
			Assert.Equal(before, Doc.SelectUid);

			// without the item dialog the equip is selected, but nothing shows
			Doc.SelectEquip(90108);
			Assert.Equal(90108ul, Doc.SelectUid);
			Assert.False(ItemSystemDlg.singleton.IsVisible());
			Assert.False(Handler != null && Handler.IsVisible());
		}

		[Fact]
		public void TheServersRefusalShowsItsTipAndNoTrial()
		{
			SetGold(5000UL);
			Wear(90109, Sword, 30UL, Attr(1, 120, 2, "3fa9ff"));
			Transform ui = OpenReforge().transform;
			ErrorCode answer = ErrorCode.ERR_ITEM_NOT_ENOUGH;
			// The lambda reads answer at each call, so changing it before the second press changes
			// the reply.
			GameHost.Server.Handle<EquipReforgeArg, EquipReforgeRes>(ReforgeType, arg =>
			{
				EquipReforgeRes res = new EquipReforgeRes();
				res.errorCode = answer;
				return res;
			});

			Press(ui, "Bottom/ReforgeBtn");
			Assert.Equal("Not enough items.", GameHost.LastTip());
			// An error reply opens no trial.
			Assert.False(ReplaceDlg.IsVisible());

			answer = ErrorCode.ERR_INVALID_REQUEST;
			Press(ui, "Bottom/ReforgeBtn");
			Assert.Equal("Invalid request.", GameHost.LastTip());
			Assert.False(ReplaceDlg.IsVisible());
			CloseAll();
		}

		[Fact]
		public void LocksAreLimitedSentWithTheReforgeMarkedInTheTrialAndKeptAfterTheReplace()
		{
			SetGold(10000UL);
			// Three attributes; row 2 is a second, lower HP attribute.
			XEquipItem equip = Wear(90110, Sword, 0UL, Attr(1, 120, 2, "3fa9ff"), Attr(3, 60, 2, "3fa9ff"), Attr(1, 40, 1, "5ce35c"));
			List<EquipReforgeArg> requests = Serve(equip, NewAttr(1, 120, 2), NewAttr(1, 70, 3), NewAttr(3, 60, 2));
			Transform ui = OpenReforge().transform;
			List<Transform> rows = AttrRows(ui);

			GameHost.Widget<XUISprite>(rows[0], "Lock/UnLock").Click();
			GameHost.Widget<XUISprite>(rows[2], "Lock/UnLock").Click();
			// The third lock is refused, so row 1 stays open and the cost stays at the two-lock
			// 6000.
			GameHost.Widget<XUISprite>(rows[1], "Lock/UnLock").Click();

			// the table's rows for this equip allow two locks at most
			Assert.Equal("At most 2 attributes can be locked.", GameHost.LastTip());
			Assert.False(Shown(rows[1], "Lock/Lock"));
			Assert.Equal("6000", Text(ui, "Bottom/NeedGoldLab"));

			Press(ui, "Bottom/ReforgeBtn");
			GameHost.Frames(20);

			// The locked rows go out as their indices, in ascending order, in the request's index
			// list.
			Assert.Equal(new List<uint> { 0u, 2u }, requests[0].luckIndex);
			List<Transform> right = Rows(ReplaceDlg.uiBehaviour.transform.Find("Right/AttrParent"));
			Assert.True(Shown(right[0], "Lock"));
			Assert.False(Shown(right[1], "Lock"));
			// The trial marks the same indices as locked, and after the replace the document's
			// data keeps those locks.
			Assert.True(Shown(right[2], "Lock"));

			Press(ReplaceDlg.uiBehaviour.transform, "Bottom/ReplaceBtn");
			GameHost.Frames(20);

			Assert.Equal(new[] { true, false, true }, Doc.ReforgeDataList.ConvertAll(d => d.IsLock).ToArray());
			Assert.Equal(2, Doc.GetLockSlotsCount());
			CloseAll();
		}

		[Fact]
		public void ThreeOfTheSameAttributeInATrialEachGainTheSettingsPercent()
		{
			SetGold(5000UL);
			XEquipItem equip = Wear(90111, Sword, 30UL, Attr(1, 120, 2, "3fa9ff"), Attr(3, 60, 2, "3fa9ff"), Attr(3, 50, 2, "3fa9ff"));
			// All three trial attributes are HP, at qualities 3, 2 and 4.
			Serve(equip, NewAttr(1, 100, 3), NewAttr(1, 110, 2), NewAttr(1, 120, 4));
			Transform ui = OpenReforge().transform;

			Press(ui, "Bottom/ReforgeBtn");
			GameHost.Frames(20);

			List<Transform> right = Rows(ReplaceDlg.uiBehaviour.transform.Find("Right/AttrParent"));
			// The percent takes the quality-2 colour, the quality that picked it, whatever colour
			// each value has.
			Assert.Equal("[c46bff]100[-] [3fa9ff]+15%[-]", Text(right[0], "Value"));
			Assert.Equal("[ff9c00]120[-] [3fa9ff]+15%[-]", Text(right[2], "Value"));
			// the lowest quality of the three (2) picks the percent:
			// (100 + 110 + 120) x 1.15 x 0.2 = 75.9, with no base attribute to raise
			Assert.Equal(75ul, Doc.TempPPT);
			CloseAll();
		}

		[Fact]
		public void LeavingOrReplacingWithAWeakerTrialOrReforgingItAgainAsksFirst()
		{
			SetGold(5000UL);
			XEquipItem equip = Wear(90112, Sword, 500UL, Attr(1, 120, 2, "3fa9ff"));
			List<EquipReforgeArg> requests = Serve(equip, NewAttr(1, 90, 1));
			// The no-ask setting is cleared so the first repeat reforge asks; it is cleared again
			// at the end so later tests don't inherit it.
			Doc.ResetSetting();
			Transform handler = OpenReforge().transform;
			Press(handler, "Bottom/ReforgeBtn");
			GameHost.Frames(20);
			Transform ui = ReplaceDlg.uiBehaviour.transform;
			ModalDlgBehaviour modal;

			// a weaker trial (18 against 500): the replace asks; cancelling keeps the old attributes
			Assert.True(Shown(ui, "Right/AttackValue/Down"));
			Press(ui, "Bottom/ReplaceBtn");
			// The modal's behaviour is read once and reused for each later prompt.
			modal = ModalDlg.singleton.uiBehaviour;
			Assert.Equal("The new attributes give less power.\nReplace the old ones anyway?", modal.m_Content.GetText());
			((XUIButton)modal.m_CancelButton).Click();
			// After the cancel only the first reforge request has been sent; no replace went out.
			Assert.Single(requests);

			// reforging again asks, with the box not to ask again; checked, the next one does not ask
			Press(ui, "Bottom/ReforgeBtn");
			Assert.True(ModalDlg.singleton.IsVisible());
			Assert.True(modal.m_NoTip.IsVisible());
			((XUICheckBox)modal.m_NoTip).SetChecked(true);
			((XUIButton)modal.m_OKButton).Click();
			GameHost.Frames(20);
			Assert.Equal(2, requests.Count);
			Press(ui, "Bottom/ReforgeBtn");
			// With the box checked, the third reforge is sent without a prompt.
			Assert.False(ModalDlg.singleton.IsVisible());
			Assert.Equal(3, requests.Count);
			GameHost.Frames(20);

			// leaving with a trial not kept asks; OK leaves and the equip keeps its attributes
			Press(ui, "ButtonClose");
			Assert.Equal("The new attributes are not kept.\nLeave anyway?", modal.m_Content.GetText());
			((XUIButton)modal.m_OKButton).Click();
			Assert.False(ReplaceDlg.IsVisible());
			Assert.False(ModalDlg.singleton.IsVisible());
			// No replace was sent, so the server never rewrote the equip and its first attribute
			// is still 120.
			Assert.Equal(120u, equip.authenticInfo.RandAttr[0].AttrValue);
			Assert.Equal(3, requests.Count);
			Doc.ResetSetting();
			CloseAll();
		}

		[Fact]
		public void AWornEquipClickedInTheEquipFrameBecomesTheReforgedOneUntilTheReforgeCloses()
		{
			SetGold(5000UL);
			Wear(90113, Sword, 30UL, Attr(1, 120, 2, "3fa9ff"));
			XEquipItem worn = (XEquipItem)XBagDocument.MakeXItem(SwordII);
			worn.uid = 90114;
			worn.authenticInfo.RandAttr.Add(Attr(3, 75, 3, "c46bff"));
			worn.authenticInfo.RandAttr.Add(Attr(1, 300, 4, "ff9c00"));
			// A second sword, worn in slot 2, with its own quality colours.
			XBagDocument.BagDoc.SetEquip(2, worn);
			Transform ui = OpenReforge().transform;
			Transform frame = ItemSystemDlg.singleton._equipHandler.transform;

			GameHost.Widget<XUISprite>(frame, "Equip2/Icon").Click();

			Assert.Equal(90114ul, Doc.SelectUid);
			Assert.True(Shown(frame, "Equip2/Select"));
			List<Transform> rows = AttrRows(ui);
			Assert.Equal(2, rows.Count);
			Assert.Equal("[c46bff]75[-]", Text(rows[0], "Value"));
			// the second equip's row: 90 over the coefficient
			Assert.Equal("300/450", Text(rows[1], "MaxValue"));
			// This sword's reforge costs 2000 with no lock.
			Assert.Equal("2000", Text(ui, "Bottom/NeedGoldLab"));

			Press(ui, "Close");

			Assert.False(Handler.IsVisible());
			Assert.False(Shown(frame, "Equip2/Select"));
			GameHost.Widget<XUISprite>(frame, "Equip2/Icon").Click();
			// Once the reforge is closed, clicking the equip in the frame no longer reopens it.
			Assert.False(Handler.IsVisible());
			XBagDocument.BagDoc.SetEquip(2, null);
			CloseAll();
		}

		[Fact]
		public void ACostWithAnItemShowsItAndTooFewOfItSendsNothing()
		{
			SetGold(5000UL);
			// Any stack left by an earlier test is removed first, so exactly one stone is in the
			// bag.
			XBagDocument.BagDoc.RemoveItems(new List<ulong> { 90116 });
			XItem stones = XBagDocument.MakeXItem(2901);
			stones.uid = 90116;
			stones.itemCount = 1;
			XBagDocument.BagDoc.AddItems(new List<XItem> { stones });
			Wear(90115, SwordII, 30UL, Attr(1, 120, 2, "3fa9ff"));
			Transform ui = OpenReforge().transform;
			int sent = GameHost.Server.CountSent(ReforgeType);

			Press(ui, "Bottom/ReforgeBtn");

			Assert.Equal("icon_reforgestone", GameHost.Widget<XUISprite>(ui, "Bottom/Items/Item0/Icon").spriteName);
			// One held against the two needed shows the held count in the warning colour.
			Assert.Equal("[ff0000]1[-]/2", Text(ui, "Bottom/Items/Item0/Num"));
			Assert.Equal("Not enough Reforge Stone.", GameHost.LastTip());
			Assert.Equal(sent, GameHost.Server.CountSent(ReforgeType));
			CloseAll();
		}
	}
}
