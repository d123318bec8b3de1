/*
 * Drives the thanksgiving dialog against a scripted server and checks what the player sees. Serve
 * puts the player in scene 1 and registers a handler for the AYiXia rpc. That handler logs each
 * request code and answers from a mutable Harvest. Open shows the dialog again from the HUD so it
 * asks for the progress, and Frames lets requests and replies pass. Tests change the Harvest
 * between steps, click widgets, and assert on labels, the request log, the billing's payments and
 * other dialogs. Dialog singletons and static flags outlive a test, so tests hide what they opened
 * and restore what they set.
 */
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;

namespace XMainClient.Tests
{
	public class ThanksgivingTests
	{
		/// <summary>
		/// Taken from a fresh request object, so the handler is keyed by the same type id the
		/// client sends with.
		/// </summary>
		private static readonly uint AYiXiaRpc = new RpcC2G_AYiXiaRequest().GetRpcType();

		// The server's side of the harvest: its state, the requests it got, and the error it answers
		// with. A take (request 2 or 3) gives the next big reward not yet taken.
		private class Harvest
		{
			/// <summary>
			/// Shown against 100: 40 reads "40/100" and fills 0.4 of the bar, and at 100 the take
			/// button replaces the bar.
			/// </summary>
			public uint Satiety;

			/// <summary>
			/// Purchases made so far; the recharge theory below shows 5 disabling the recharge
			/// button.
			/// </summary>
			public uint PurchTimes;

			/// <summary>
			/// Bit mask of the big rewards taken, lowest bit first: 1 means the first is taken, 7
			/// means all three are.
			/// </summary>
			public uint Reward;

			public bool IsGet;

			/// <summary>
			/// Sent in every reply; anything but success also keeps a take from changing the state.
			/// </summary>
			public ErrorCode Error = ErrorCode.ERR_SUCCESS;

			/// <summary>
			/// Request codes in arrival order: 1 asks for the progress, 2 takes the first big
			/// reward, 3 a further one.
			/// </summary>
			public readonly List<uint> Requests = new List<uint>();
		}

		// The server sends the player into the hall and serves the harvest.
		private static Harvest Serve(uint satiety, uint purchTimes = 0u, uint reward = 0u, bool isGet = false)
		{
			GameHost.EnterScene(1);
			Harvest harvest = new Harvest { Satiety = satiety, PurchTimes = purchTimes, Reward = reward, IsGet = isGet };
			GameHost.Server.Handle<AYiXiaRequestArg, AYiXiaRequestRes>(AYiXiaRpc, arg =>
			{
				harvest.Requests.Add(arg.request);
				// Only a take that is not refused grants a reward, so a refused take leaves Reward
				// and IsGet untouched.
				if (arg.request != 1u && harvest.Error == ErrorCode.ERR_SUCCESS)
				{
					// Finds the lowest clear bit. With Reward 1 the loop moves next from 1 to 2,
					// so Reward becomes 3; from 3 it becomes 7.
					uint next = 1u;
					while ((harvest.Reward & next) != 0u)
					{
						next <<= 1;
					}
					harvest.Reward |= next;
					harvest.IsGet = true;
				}
				// Every reply carries the whole state, refused or not, so the dialog can redraw
				// from any of them.
				AYiXiaRequestRes res = new AYiXiaRequestRes();
				res.errorcode = harvest.Error;
				res.purchtimes = harvest.PurchTimes;
				res.satiety = harvest.Satiety;
				res.reward = harvest.Reward;
				res.isget = harvest.IsGet;
				return res;
			});
			return harvest;
		}

		// The server opens the thanksgiving for the player, who clicks its icon on the HUD.
		private static ThanksgivingBehaviour Open()
		{
			// Hidden first so the tap opens it anew and logs another request 1; a test that opens
			// twice therefore sees 1, 1 before its take.
			ThanksgivingDlg.singleton.SetVisible(false, true);
			GameHost.TapSysIcon(XSysDefine.XSys_ContinueChargeTwo);
			// Lets the progress request go out and its reply be handled before the behaviour is
			// read.
			GameHost.Frames();
			return ThanksgivingDlg.singleton.uiBehaviour;
		}

		private static void Close()
		{
			// The modal is hidden too, since a take-more question may still be open.
			ModalDlg.singleton.SetVisible(false, true);
			ThanksgivingDlg.singleton.SetVisible(false, true);
		}

		private static XUISprite Icon(Transform item)
		{
			return item.Find("Icon").GetComponent<XUISprite>();
		}

		private static XUIButton Take(ThanksgivingBehaviour ui)
		{
			return (XUIButton)ui.m_Rightgetbtn;
		}

		[Fact]
		public void OpeningTheDialogAsksForTheProgressAndShowsItWithTheRewardsOfTheSettings()
		{
			Harvest harvest = Serve(40u, 1u);

			ThanksgivingBehaviour ui = Open();

			// Opening sends only the progress query.
			Assert.Equal(new List<uint> { 1u }, harvest.Requests);
			Assert.Equal("40/100", ui.m_ProgBarNum.GetText());
			Assert.Equal(0.4f, ui.m_ProgBar.value, 3);
			Assert.True(ui.m_ProgBar.gameObject.activeSelf);
			Assert.Equal("Nov 20 - Nov 30: each gift bought fills the harvest.", ui.time_Label.GetText());
			Assert.False(ui.m_integral.activeSelf);
			Assert.False(ui.m_Result.gameObject.activeSelf);
			// the four daily gifts, then the three big rewards, none taken yet
			string[] gifts = { "icon_diamond", "icon_harvest_pie", "icon_thanks_lantern", "icon_gold" };
			for (int i = 0; i < 4; i++)
			{
				Transform gift = ui.m_leftGird.Find("icon" + (i + 1));
				Assert.Equal(gifts[i], Icon(gift).spriteName);
			}
			Assert.Equal("90", ui.m_leftGird.Find("icon1/Num").GetComponent<XUILabel>().GetText());
			Assert.Equal(62001ul, Icon(ui.m_leftGird.Find("icon2")).ID);
			string[] rewards = { "icon_golden_turkey", "icon_cornucopia", "icon_harvest_crown" };
			for (int i = 0; i < 3; i++)
			{
				Transform reward = ui.m_rightGird.Find("icon" + (i + 1));
				Assert.Equal(rewards[i], Icon(reward).spriteName);
				Assert.False(reward.Find("ylq").gameObject.activeSelf);
			}
			// Clicking a big reward's icon opens the tooltip of its item.
			Icon(ui.m_rightGird.Find("icon3")).Click();
			Assert.Equal(62005, XSingleton<UiUtility>.singleton.TooltipItemID);
			Close();
		}

		[Fact]
		public void TheBigRewardIsOfferedOnlyOnAFullHarvestAndTakingItShowsIt()
		{
			// 99 is one short of a full harvest, so no take is offered.
			Harvest harvest = Serve(99u, 5u);
			ThanksgivingBehaviour ui = Open();
			Assert.False(ui.m_Rightgetbtn.gameObject.activeSelf);

			// A change to the served state only shows once the dialog asks again, hence the second
			// Open.
			harvest.Satiety = 100u;
			ui = Open();
			Assert.True(ui.m_Rightgetbtn.gameObject.activeSelf);
			Assert.False(ui.m_ProgBar.gameObject.activeSelf);
			Assert.Equal("Take", ui.m_RightgetbtnLabel.GetText());

			Take(ui).Click();
			GameHost.Frames();

			// Two opening queries, then a take with code 2, since no big reward had been taken.
			Assert.Equal(new List<uint> { 1u, 1u, 2u }, harvest.Requests);
			Assert.True(ui.m_Result.gameObject.activeSelf);
			Transform won = ui.m_Result.Find("ResultTpl/ItemTpl");
			Assert.Equal("Golden Turkey", won.Find("Name").GetComponent<XUILabel>().GetText());
			Assert.Equal("icon_golden_turkey", Icon(won).spriteName);
			Assert.Equal(62003ul, Icon(won).ID);
			// The ylq mark shows on the first reward only, matching the lowest bit of Reward.
			Assert.True(ui.m_rightGird.Find("icon1/ylq").gameObject.activeSelf);
			Assert.False(ui.m_rightGird.Find("icon2/ylq").gameObject.activeSelf);
			Assert.Equal("Take more", ui.m_RightgetbtnLabel.GetText());

			((XUISprite)ui.m_Block).Click();
			Assert.False(ui.m_Result.gameObject.activeSelf);
			Close();
		}

		[Fact]
		public void TheRechargeButtonPaysThroughTheBillingWhichAnswersUnpaid()
		{
			Harvest harvest = Serve(40u, 1u);
			ThanksgivingBehaviour ui = Open();
			XUpdater.XBilling billing = XSingleton<XUpdater.XUpdater>.singleton.XPlatform.Billing;
			// Counted first, so the new payment is found at this index.
			int payments = billing.Payments.Count;

			Assert.True(((XUIButton)ui.m_leftgetbtn).Click());
			GameHost.Frames();

			Assert.Equal(payments + 1, billing.Payments.Count);
			XUpdater.XBilling.Payment payment = billing.Payments[payments];
			// The order reaches the billing as this JSON text.
			Assert.Equal("{\"price\":200,\"paramID\":\"ayixia_gift_200\",\"type\":1}", payment.Order);
			Assert.False(payment.Paid);
			// nothing was bought: the server heard nothing more and the harvest is as it was
			Assert.Equal(new List<uint> { 1u }, harvest.Requests);
			Assert.Equal("40/100", ui.m_ProgBarNum.GetText());
			Close();
		}

		[Fact]
		public void TheShopHelpAndCloseButtonsDoWhatTheirHandlersSay()
		{
			Serve(40u);
			ThanksgivingBehaviour ui = Open();

			((XUIButton)ui.m_shopBtn).Click();
			Assert.True(MallSystemDlg.singleton.IsVisible());
			Assert.Equal(XSysDefine.XSys_ContinueChargeTwoShop, MallSystemDlg.singleton.CurrentShop);
			MallSystemDlg.singleton.SetVisible(false, true);

			((XUISprite)ui.m_Help).Click();
			Assert.True(XCommonHelpTipView.singleton.IsVisible());
			Assert.Equal("Continue Charge", XCommonHelpTipView.singleton.uiBehaviour.m_Title.GetText());
			Assert.Equal("Charge on days in a row for the daily gifts and the big reward.", XCommonHelpTipView.singleton.uiBehaviour.m_Content.GetText());
			XCommonHelpTipView.singleton.SetVisible(false, true);

			((XUIButton)ui.m_closedBtn).Click();
			Assert.False(ThanksgivingDlg.singleton.IsVisible());
		}

		[Fact]
		public void EachFurtherBigRewardAsksForTheNextDiamondPriceAndNoneIsOfferedPastTheLast()
		{
			// The first big reward is already taken, so the button offers more.
			Harvest harvest = Serve(100u, 5u, 1u, true);
			ThanksgivingBehaviour ui = Open();
			Assert.True(ui.m_Rightgetbtn.gameObject.activeSelf);
			Assert.Equal("Take more", ui.m_RightgetbtnLabel.GetText());

			// a cancelled question sends nothing
			Take(ui).Click();
			Assert.Equal("Spend 300 diamonds for another big reward?", ModalDlg.singleton.uiBehaviour.m_Content.GetText());
			((XUIButton)ModalDlg.singleton.uiBehaviour.m_CancelButton).Click();
			GameHost.Frames();
			Assert.False(ModalDlg.singleton.IsVisible());
			Assert.Equal(new List<uint> { 1u }, harvest.Requests);

			// Confirming sends code 3 and the server sets the second bit, which gives the
			// Cornucopia.
			Take(ui).Click();
			((XUIButton)ModalDlg.singleton.uiBehaviour.m_OKButton).Click();
			GameHost.Frames();
			Assert.False(ModalDlg.singleton.IsVisible());
			Assert.Equal(new List<uint> { 1u, 3u }, harvest.Requests);
			Assert.Equal("Cornucopia", ui.m_Result.Find("ResultTpl/ItemTpl/Name").GetComponent<XUILabel>().GetText());
			Assert.True(ui.m_Rightgetbtn.gameObject.activeSelf);

			Take(ui).Click();
			// Each further reward asks a higher diamond price: 300, then 600.
			Assert.Equal("Spend 600 diamonds for another big reward?", ModalDlg.singleton.uiBehaviour.m_Content.GetText());
			((XUIButton)ModalDlg.singleton.uiBehaviour.m_OKButton).Click();
			GameHost.Frames();
			Assert.Equal("Harvest Crown", ui.m_Result.Find("ResultTpl/ItemTpl/Name").GetComponent<XUILabel>().GetText());
			Assert.True(ui.m_rightGird.Find("icon3/ylq").gameObject.activeSelf);
			// With Reward 7 all three are taken and the button is hidden.
			Assert.False(ui.m_Rightgetbtn.gameObject.activeSelf);
			((XUISprite)ui.m_Block).Click();
			Close();
		}

		/// <summary>
		/// With 4 purchases and satiety 99 the button stays enabled; 5 purchases, or satiety 100,
		/// disable it.
		/// </summary>
		[Theory]
		[InlineData(4u, 99u, true)]
		[InlineData(5u, 40u, false)]
		[InlineData(0u, 100u, false)]
		public void TheRechargeButtonWorksOnlyWhileGiftsAreLeftAndTheHarvestIsNotFull(uint purchTimes, uint satiety, bool enabled)
		{
			Serve(satiety, purchTimes);

			ThanksgivingBehaviour ui = Open();

			Assert.Equal(enabled, ((XUIButton)ui.m_leftgetbtn).isEnabled);
			Close();
		}

		[Fact]
		public void ARefusedTakeShowsItsTipAndAReplyToAClosedDialogChangesNothing()
		{
			Harvest harvest = Serve(100u, 5u);
			ThanksgivingBehaviour ui = Open();
			// The error is set after opening, so the progress query still succeeded.
			harvest.Error = ErrorCode.ERR_ITEM_NOT_ENOUGH;

			Take(ui).Click();
			GameHost.Frames();

			// The refusal shows the error's tip and leaves the dialog as it was.
			Assert.Equal("Not enough items.", GameHost.LastTip());
			Assert.False(ui.m_Result.gameObject.activeSelf);
			Assert.Equal("Take", ui.m_RightgetbtnLabel.GetText());

			harvest.Error = ErrorCode.ERR_SUCCESS;
			Take(ui).Click();
			// Hidden before Frames, so the successful take's reply arrives while the dialog is
			// closed.
			ThanksgivingDlg.singleton.SetVisible(false, true);
			GameHost.Frames();

			// The opening query plus two takes; the server state changed, but the closed dialog
			// drew none of it.
			Assert.Equal(3, harvest.Requests.Count);
			Assert.False(ui.m_Result.gameObject.activeSelf);
			Assert.False(ui.m_rightGird.Find("icon1/ylq").gameObject.activeSelf);
			Close();
		}

		[Fact]
		public void WithTheExtraPackageTheGiftButtonShowsItsPointsAndTheWeeksPoints()
		{
			Serve(40u);
			XRechargeDocument recharge = XDocuments.GetSpecificDocument<XRechargeDocument>(XRechargeDocument.uuID);
			XRechargeDocument.IsExPackageUsed = true;
			recharge.mExPackageInfo.weekPoint = 120u;
			// the flag is the build's: the view made with it shows the points
			ThanksgivingDlg.singleton.UnLoad();
			// The finally restores the static flag and the week points and unloads again, so later
			// tests build a view without points.
			try
			{
				ThanksgivingBehaviour ui = Open();

				XUILabelSymbol gift = ui.m_leftgetbtnLabel.gameObject.GetComponent<XUILabelSymbol>();
				Assert.Equal("90[sp=ItemIconSmall|icon_diamond_s]+\n90[FFE96B]points[-]", gift.InputText);
				Assert.True(ui.m_integral.activeSelf);
				Assert.Equal("120", ui.m_integral.transform.Find("num").GetComponent<XUILabel>().GetText());
				Assert.Equal("Points this week", ui.m_integral.transform.Find("integral").GetComponent<XUILabel>().GetText());
				Assert.Equal("Each extra package gives points.", ui.m_integral.transform.Find("tips").GetComponent<XUILabel>().GetText());
			}
			finally
			{
				XRechargeDocument.IsExPackageUsed = false;
				recharge.mExPackageInfo.weekPoint = 0u;
				ThanksgivingDlg.singleton.UnLoad();
			}
		}
	}
}
