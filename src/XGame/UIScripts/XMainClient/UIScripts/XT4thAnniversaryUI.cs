/*
 * A dialog for the AYiXia event, paired at the end with a behaviour that binds the widgets of a
 * weekly fashion-show screen. Showing the dialog sends request code 1 over the client network.
 * RefreshView then takes an AYiXiaRequestRes and draws the daily gifts, the big rewards with their
 * claimed markers, the satiety progress and the two claim buttons. The right button's ID decides
 * the click path: ID 2 sends request 2 at once, and any other ID opens a priced confirmation that
 * sends request 3. ShowBigReward and RefreshView share To_reward and HAVGET, so the last response
 * decides what the next one is compared against. Every method first checks
 * IFix.WrappersManagerImpl.IsPatched for its XID, and when a patch is registered it runs that
 * patch's wrapper instead of the body.
 */
using IFix.Core;
using TALNEVEX;
using System;
using System.Collections.Generic;
using System.Linq;
using UILib;
using UnityEngine;
using XMainClient.UI.UICommon;
using XMainClient.UI.UIComponent;
using XUtliPoolLib;
namespace XMainClient.UI
{
	internal class ThanksgivingDlg : DlgBase<ThanksgivingDlg, ThanksgivingBehaviour>
	{
		/// <summary>
		/// Count of set bits in the last response's reward mask among the configured big rewards.
		/// RefreshView rebuilds it, and OnClickReward reads it to pick the price.
		/// </summary>
		public int HAVGET;
		/// <summary>
		/// Reward bitmask from the last response that RefreshView handled. ShowBigReward XORs
		/// against it to find newly gained rewards.
		/// </summary>
		public uint To_reward;

		/// <summary>
		/// These overrides give the prefab path, layer 1, and true for autoload, pushstack and
		/// fullscreenui whenever no patch is registered.
		/// </summary>
		public override string fileName
		{
			[XID(24746)]
			get
			{
				if (!IFix.WrappersManagerImpl.IsPatched(24746))
				{
				return "GameSystem/Thanksgiving/ThanksgivingDlg";
				}
				return IFix.WrappersManagerImpl.GetPatch(24746).__Gen_Wrap_0(this);
			}
		}

		public override int layer
		{
			[XID(24747)]
			get
			{
				if (!IFix.WrappersManagerImpl.IsPatched(24747))
				{
				return 1;
				}
				return IFix.WrappersManagerImpl.GetPatch(24747).__Gen_Wrap_88(this);
			}
		}

		public override bool autoload
		{
			[XID(24748)]
			get
			{
				if (!IFix.WrappersManagerImpl.IsPatched(24748))
				{
				return true;
				}
				return IFix.WrappersManagerImpl.GetPatch(24748).__Gen_Wrap_37(this);
			}
		}

		public override bool pushstack
		{
			[XID(24749)]
			get
			{
				if (!IFix.WrappersManagerImpl.IsPatched(24749))
				{
				return true;
				}
				return IFix.WrappersManagerImpl.GetPatch(24749).__Gen_Wrap_37(this);
			}
		}

		public override bool fullscreenui
		{
			[XID(24750)]
			get
			{
				if (!IFix.WrappersManagerImpl.IsPatched(24750))
				{
				return true;
				}
				return IFix.WrappersManagerImpl.GetPatch(24750).__Gen_Wrap_37(this);
			}
		}
		[XID(24751)]
		protected override void Init()
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24751))
			{
			// The result panel starts hidden and is shown only when ShowBigReward finds a newly
			// gained reward.
			base.uiBehaviour.m_Result.gameObject.SetActive(false);
			ThirdShowandRefresh();
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(24751).__Gen_Wrap_1(this);
		}
		[XID(10441)]
		public void ThirdShowandRefresh()
		{
			if (!IFix.WrappersManagerImpl.IsPatched(10441))
			{
			// With the extra package in use, the left button's symbol label is built from
			// diamond_num twice, with a small icon and a coloured POINT string between them, and
			// the integral block shows the week points from XRechargeDocument. Otherwise the whole
			// integral block is hidden.
			if (XRechargeDocument.IsExPackageUsed)
			{
				IXUILabelSymbol leftGetBtnSymbol = base.uiBehaviour.m_leftgetbtnLabel.gameObject.transform.GetComponent("XUILabelSymbol") as IXUILabelSymbol;
				// With diamond_num "90", the text reads "90", then the icon markup, then "+", a
				// newline, then "90" and the POINT string coloured FFE96B.
				leftGetBtnSymbol.InputText = diamond_num.ToString() + XLabelSymbolHelper.FormatSmallIcon(9) + "+\n" + diamond_num.ToString() + "[FFE96B]" + XStringDefineProxy.GetString("POINT") + "[-]";
				XRechargeDocument.ExPackageInfo mExPackageInfo = XDocuments.GetSpecificDocument<XRechargeDocument>(XRechargeDocument.uuID).mExPackageInfo;
				IXUILabel weekPointLabel = base.uiBehaviour.m_integral.transform.Find("num").GetComponent<IXUILabel>();
				weekPointLabel.SetText(mExPackageInfo.weekPoint.ToString());
				IXUILabel pointDescHeadLabel = base.uiBehaviour.m_integral.transform.Find("integral").GetComponent<IXUILabel>();
				pointDescHeadLabel.SetText(XSingleton<XStringTable>.singleton.GetString("OM_Current_Ex_Package_Point_Desc_Head"));
				IXUILabel pointDescTailLabel = base.uiBehaviour.m_integral.transform.Find("tips").GetComponent<IXUILabel>();
				pointDescTailLabel.SetText(XSingleton<XStringTable>.singleton.GetString("OM_Current_Ex_Package_Point_Desc_Tail"));
			}
			else
			{
				base.uiBehaviour.m_integral.SetActive(false);
			}
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(10441).__Gen_Wrap_1(this);
		}
		[XID(24752)]
		public override void RegisterEvent()
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24752))
			{
			base.RegisterEvent();
			// Clicks on the block sprite only close the result panel, so the dialog stays open
			// behind it.
			base.uiBehaviour.m_closedBtn.RegisterClickEventHandler(OnCloseDlg);
			base.uiBehaviour.m_Help.RegisterSpriteClickEventHandler(OnHelpClicked);
			base.uiBehaviour.m_shopBtn.RegisterClickEventHandler(OnShop);
			base.uiBehaviour.m_Block.RegisterSpriteClickEventHandler(Oncloseresult);
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(24752).__Gen_Wrap_1(this);
		}
		[XID(24756)]
		private void Oncloseresult(IXUISprite btn)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24756))
			{
			base.uiBehaviour.m_Result.gameObject.SetActive(false);
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(24756).__Gen_Wrap_4(this, btn);
		}
		[XID(24754)]
		public void OnHelpClicked(IXUISprite button)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24754))
			{
			// The help tip and the shop both use ContinueChargeTwo system ids rather than an
			// AYiXia-specific one.
			DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XSysDefine.XSys_ContinueChargeTwo);
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(24754).__Gen_Wrap_4(this, button);
		}
		[XID(24755)]
		private bool OnShop(IXUIButton btn)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24755))
			{
			DlgBase<MallSystemDlg, MallSystemBehaviour>.singleton.ShowShopSystem(XSysDefine.XSys_ContinueChargeTwoShop, 0uL);
			return true;
			}
			return IFix.WrappersManagerImpl.GetPatch(24755).__Gen_Wrap_71(this, btn);
		}
		[XID(24757)]
		protected override void OnShow()
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24757))
			{
			// Refresh sends the info request and refills the package labels, so every time the
			// dialog is shown it waits for a fresh response before the rewards are drawn.
			Refresh();
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(24757).__Gen_Wrap_1(this);
		}
		[XID(24759)]
		protected override void OnHide()
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24759))
			{
			// The unpatched body does nothing when the dialog hides.
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(24759).__Gen_Wrap_1(this);
		}
		[XID(24753)]
		private bool OnCloseDlg(IXUIButton btn)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24753))
			{
			// This hides the dialog through the base class's animated hide with no callback.
			base.SetVisibleWithAnimation(false, null);
			return true;
			}
			return IFix.WrappersManagerImpl.GetPatch(24753).__Gen_Wrap_71(this, btn);
		}
		[XID(24760)]
		private bool OnGetReward(IXUIButton button)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24760))
			{
			// This sends the goddess-trial reward request with default arguments and does not
			// refresh the view itself.
			RpcC2G_GetGoddessTrialRewards rpc = new RpcC2G_GetGoddessTrialRewards();
			XSingleton<XClientNetwork>.singleton.Send(rpc);
			return true;
			}
			return IFix.WrappersManagerImpl.GetPatch(24760).__Gen_Wrap_71(this, button);
		}
		[XID(24761)]
		private bool OnGoToShop(IXUIButton button)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24761))
			{
			DlgBase<MallSystemDlg, MallSystemBehaviour>.singleton.ShowShopSystem(XSysDefine.XSys_Mall_Tear, 0uL);
			return true;
			}
			return IFix.WrappersManagerImpl.GetPatch(24761).__Gen_Wrap_71(this, button);
		}
		[XID(12351)]
		public void ShowBigReward(AYiXiaRequestRes oRes)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(12351))
			{
			// XOR keeps the bits that differ between the new mask and the previous one. For
			// example, To_reward 0b0011 and a new reward of 0b0111 give 0b0100, so the reward at
			// index 2 is shown.
			uint newRewardBits = oRes.reward ^ To_reward;
			SeqList<int> sequence4List = XSingleton<XGlobalConfig>.singleton.GetSequence4List("AYiXia_BigReward", true);
			// Only the lowest differing index is displayed, because the loop breaks after drawing
			// the first match. Bits at or beyond the configured list's count are ignored.
			for (int i = 0; i < sequence4List.Count; i++)
			{
				if ((1 << i & newRewardBits) > 0u)
				{
					base.uiBehaviour.m_Result.gameObject.SetActive(true);
					Transform itemTpl = base.uiBehaviour.m_Result.Find("ResultTpl/ItemTpl");
					// Each AYiXia_BigReward row holds an item id in column 0 and a count in column
					// 1. The same row layout is read in RefreshView.
					XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemTpl.gameObject, sequence4List[i, 0], sequence4List[i, 1], false);
					ItemList.RowData itemConf = XBagDocument.GetItemConf(sequence4List[i, 0]);
					IXUILabel nameLabel = itemTpl.Find("Name").GetComponent("XUILabel") as IXUILabel;
					nameLabel.SetText(itemConf.ItemName[0]);
					IXUISprite iconSprite = itemTpl.Find("Icon").GetComponent("XUISprite") as IXUISprite;
					// Storing the item id in the sprite's ID lets the shared OnItemClick handler
					// know which item to show.
					iconSprite.ID = (ulong)((long)sequence4List[i, 0]);
					iconSprite.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
					break;
				}
			}
			// RefreshView overwrites To_reward, so it has to run after the comparison above.
			// Calling it first would make every XOR result zero.
			RefreshView(oRes);
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(12351).__Gen_Wrap_4(this, oRes);
		}
		[XID(24758)]
		public void Refresh()
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24758))
			{
			ReqInfo();
			ThirdShowandRefresh();
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(24758).__Gen_Wrap_1(this);
		}
		[XID(12352)]
		public void RefreshView(AYiXiaRequestRes oRes)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(12352))
			{
			// The mask is stored before drawing so that the next ShowBigReward compares against
			// this response.
			To_reward = oRes.reward;
			HAVGET = 0;
			SeqList<int> sequence3List = XSingleton<XGlobalConfig>.singleton.GetSequence3List("AYiXia_DailyGift", false);
			SeqList<int> sequence4List = XSingleton<XGlobalConfig>.singleton.GetSequence4List("AYiXia_BigReward", false);
			// The daily gift loop is fixed at four entries, so AYiXia_DailyGift must have at least
			// four rows and m_leftGird needs children icon1 through icon4.
			for (int i = 0; i < 4; i++)
			{
				Transform dailyGiftItem = base.uiBehaviour.m_leftGird.Find("icon" + (i + 1).ToString());
				XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(dailyGiftItem.gameObject, sequence3List[i, 0], sequence3List[i, 1], false);
				IXUISprite dailyGiftIcon = dailyGiftItem.Find("Icon").GetComponent("XUISprite") as IXUISprite;
				dailyGiftIcon.ID = (ulong)((long)sequence3List[i, 0]);
				dailyGiftIcon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
			}
			// Big reward slots are looked up as icon1 to iconN for N config rows. Bit j of the
			// reward mask marks slot j+1 as claimed and adds one to HAVGET. For example, mask
			// 0b0101 over four rows shows the ylq child on icon1 and icon3 and leaves HAVGET at 2.
			for (int j = 0; j < sequence4List.Count; j++)
			{
				Transform bigRewardItem = base.uiBehaviour.m_rightGird.Find("icon" + (j + 1).ToString());
				XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(bigRewardItem.gameObject, sequence4List[j, 0], sequence4List[j, 1], false);
				IXUISprite bigRewardIcon = bigRewardItem.Find("Icon").GetComponent("XUISprite") as IXUISprite;
				bigRewardIcon.ID = (ulong)((long)sequence4List[j, 0]);
				bigRewardIcon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
				if ((1 << j & oRes.reward) > 0u)
				{
					this.HAVGET++;
				}
				bigRewardItem.Find("ylq").gameObject.SetActive((1 << j & oRes.reward) > 0u);
			}
			int buyLimitTimes = XSingleton<XGlobalConfig>.singleton.GetInt("AYiXia_BuyLimitTimes");
			int satietyNeeded = XSingleton<XGlobalConfig>.singleton.GetInt("AYiXia_BuyRewardSatiety");
			base.uiBehaviour.time_Label.SetText(XStringDefineProxy.GetString("AYiXia_Time"));
			// The left button is enabled only while purchases remain and satiety is below the
			// target. For example, a limit of 3 with purchtimes 2 leaves 1 and enables it if
			// satiety is under AYiXia_BuyRewardSatiety. A handler is registered again on every
			// refresh.
			base.uiBehaviour.m_leftgetbtn.SetEnable(buyLimitTimes - oRes.purchtimes >= 1L && (long)((ulong)oRes.satiety) < (long)((ulong)satietyNeeded), false);
			base.uiBehaviour.m_leftgetbtn.RegisterClickEventHandler(OnClickRecharge);
			base.uiBehaviour.m_ProgBarNum.SetText(oRes.satiety.ToString() + "/" + satietyNeeded.ToString());
			// The float cast keeps the fraction. Satiety 30 against 100 gives the label "30/100"
			// and a bar value of 0.3.
			float satietyProgress = (float)oRes.satiety / satietyNeeded;
			base.uiBehaviour.m_ProgBar.value = satietyProgress;
			// The bar and the right button are shown on opposite sides of the satiety target. When
			// isget is true, the branch below sets the right button's visibility again from HAVGET
			// instead.
			base.uiBehaviour.m_ProgBar.gameObject.SetActive((long)((ulong)oRes.satiety) < (long)((ulong)satietyNeeded));
			base.uiBehaviour.m_Rightgetbtn.gameObject.SetActive((long)((ulong)oRes.satiety) >= (long)((ulong)satietyNeeded));
			List<int> intList = XSingleton<XGlobalConfig>.singleton.GetIntList("AYiXia_DiamondConsume");
			if (oRes.isget)
			{
				// ID 3 sends OnClickReward down the confirmation path. The button stays visible
				// while HAVGET is at most the number of AYiXia_DiamondConsume prices.
				base.uiBehaviour.m_Rightgetbtn.ID = 3uL;
				base.uiBehaviour.m_RightgetbtnLabel.SetText(XStringDefineProxy.GetString("AYiXia_SuperGet"));
				if (this.HAVGET > intList.Count)
				{
					base.uiBehaviour.m_Rightgetbtn.gameObject.SetActive(false);
				}
				else
				{
					base.uiBehaviour.m_Rightgetbtn.gameObject.SetActive(true);
				}
			}
			else
			{
				// ID 2 makes OnClickReward send the plain claim request, code 2.
				base.uiBehaviour.m_Rightgetbtn.ID = 2uL;
				base.uiBehaviour.m_RightgetbtnLabel.SetText(XStringDefineProxy.GetString("AYiXia_NormalGet"));
			}
			base.uiBehaviour.m_Rightgetbtn.RegisterClickEventHandler(OnClickReward);
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(12352).__Gen_Wrap_4(this, oRes);
		}
		[XID(10446)]
		public void ReqInfo()
		{
			if (!IFix.WrappersManagerImpl.IsPatched(10446))
			{
			RpcC2G_AYiXiaRequest rpcC2G_AYiXiaRequest = new RpcC2G_AYiXiaRequest();
			// Request code 1 asks for the current state. Getward sends 2 and SuperGet sends 3, so
			// the one RPC type covers all three actions through oArg.request.
			rpcC2G_AYiXiaRequest.oArg.request = 1u;
			XSingleton<XClientNetwork>.singleton.Send(rpcC2G_AYiXiaRequest);
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(10446).__Gen_Wrap_1(this);
		}
		[XID(12355)]
		private void Getward()
		{
			if (!IFix.WrappersManagerImpl.IsPatched(12355))
			{
			RpcC2G_AYiXiaRequest rpcC2G_AYiXiaRequest = new RpcC2G_AYiXiaRequest();
			rpcC2G_AYiXiaRequest.oArg.request = 2u;
			XSingleton<XClientNetwork>.singleton.Send(rpcC2G_AYiXiaRequest);
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(12355).__Gen_Wrap_1(this);
		}
		[XID(12356)]
		private bool SuperGet(IXUIButton go)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(12356))
			{
			// The confirmation dialog is closed before request 3 is sent, and the view waits for
			// the server's response to update.
			XSingleton<UiUtility>.singleton.CloseModalDlg();
			RpcC2G_AYiXiaRequest rpcC2G_AYiXiaRequest = new RpcC2G_AYiXiaRequest();
			rpcC2G_AYiXiaRequest.oArg.request = 3u;
			XSingleton<XClientNetwork>.singleton.Send(rpcC2G_AYiXiaRequest);
			return true;
			}
			return IFix.WrappersManagerImpl.GetPatch(12356).__Gen_Wrap_71(this, go);
		}
		[XID(12354)]
		public bool OnClickReward(IXUIButton go)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(12354))
			{
			// The button's ID, set in RefreshView, chooses the path. Any ID other than 2 is
			// treated as the paid claim.
			if (go.ID == 2uL)
			{
				this.Getward();
			}
			else
			{
				List<int> intList = XSingleton<XGlobalConfig>.singleton.GetIntList("AYiXia_DiamondConsume");
				// HAVGET 0 is raised to 1 so that the first price is used. This change to the
				// field lasts until the next RefreshView resets it.
				if (this.HAVGET == 0)
				{
					this.HAVGET = 1;
				}
				// The price is intList[HAVGET - 1]. With HAVGET 2, the second
				// AYiXia_DiamondConsume entry is formatted into the tip, and confirming calls
				// SuperGet.
				XSingleton<UiUtility>.singleton.ShowModalDialog(string.Format(XStringDefineProxy.GetString("AYiXia_SuperGetTips"), intList[this.HAVGET - 1]), XStringDefineProxy.GetString("COMMON_OK"), XStringDefineProxy.GetString("COMMON_CANCEL"), SuperGet);
			}
			return true;
			}
			return IFix.WrappersManagerImpl.GetPatch(12354).__Gen_Wrap_71(this, go);
		}
		[XID(12353)]
		public bool OnClickRecharge(IXUIButton go)
		{
			if (!IFix.WrappersManagerImpl.IsPatched(12353))
			{
			// This passes the AYiXia_ParamID config value and the constant 200 to the recharge
			// document's limited-gift purchase.
			XDocuments.GetSpecificDocument<XRechargeDocument>(XRechargeDocument.uuID).XIAPBuyLimitGift(XSingleton<XGlobalConfig>.singleton.GetValue("AYiXia_ParamID"), 200);
			return true;
			}
			return IFix.WrappersManagerImpl.GetPatch(12353).__Gen_Wrap_71(this, go);
		}
		/// <summary>
		/// The amount is kept as a string and is only concatenated into the left button label in
		/// ThirdShowandRefresh.
		/// </summary>
		public string diamond_num = "90";
	}
	/// <summary>
	/// Holds the widget references for the fashion-show screen. They are filled once in Awake from
	/// paths relative to this object's transform.
	/// </summary>
	internal class WeekFashionShowBehaviour : DlgBehaviourBase
	{
		public IXUIButton close;
		public IXUILabel sysname;
		public IXUISprite help;
		public IXUIButton historybtn;
		public IXUIButton shopbtn;
		public IXUIButton changebtn;
		public IXUIButton rankbtn;
		public IXUIButton Competitionbtn;
		public IXUIButton Reviewbtn;
		public IXUILabel time;
		public IXUILabel ticketnum;
		public IXUISprite rankspr;
		public IXUILabel ranklabel;
		public IXUISprite CharacterFrame;
		public IUIDummy playerdummy;
		public IUIDummy spritedummy;
		public Transform item;
		public IXUIList list;
		/// <summary>
		/// The pool is created with the shared UI tool when the behaviour is constructed, and it is
		/// set up with its grid and template in Awake.
		/// </summary>
		public XUIPool starpool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		[XID(24803)]
		private void Awake()
		{
			if (!IFix.WrappersManagerImpl.IsPatched(24803))
			{
			Transform transform = this.transform;
			close = XSingleton<UiUtility>.singleton.GetCom<IXUIButton>(transform, "Bg/Close");
			sysname = XSingleton<UiUtility>.singleton.GetCom<IXUILabel>(transform, "Bg/Close/T");
			help = XSingleton<UiUtility>.singleton.GetCom<IXUISprite>(transform, "Bg/Close/T/Sprite");
			historybtn = XSingleton<UiUtility>.singleton.GetCom<IXUIButton>(transform, "HistoryBtn");
			shopbtn = XSingleton<UiUtility>.singleton.GetCom<IXUIButton>(transform, "ShopBtn");
			changebtn = XSingleton<UiUtility>.singleton.GetCom<IXUIButton>(transform, "DressBtn");
			rankbtn = XSingleton<UiUtility>.singleton.GetCom<IXUIButton>(transform, "left/InfoBack/RankBtn");
			Competitionbtn = XSingleton<UiUtility>.singleton.GetCom<IXUIButton>(transform, "left/btn01");
			Reviewbtn = XSingleton<UiUtility>.singleton.GetCom<IXUIButton>(transform, "left/btn02");
			// The pool clones StartTpl under recommendation/Grid with the argument 5u. The list
			// below is bound to that same Grid object.
			starpool.SetupPool(transform.Find("recommendation/Grid").gameObject, transform.Find("recommendation/Grid/StartTpl").gameObject, 5u, false);
			time = XSingleton<UiUtility>.singleton.GetCom<IXUILabel>(transform, "left/time");
			ticketnum = XSingleton<UiUtility>.singleton.GetCom<IXUILabel>(transform, "left/InfoBack/num1");
			rankspr = XSingleton<UiUtility>.singleton.GetCom<IXUISprite>(transform, "left/InfoBack/rank");
			ranklabel = XSingleton<UiUtility>.singleton.GetCom<IXUILabel>(transform, "left/InfoBack/LevelT");
			// CharacterFrame is read with transform.Find and GetComponent rather than GetCom, so
			// its path is not a child of Bg or left.
			CharacterFrame = transform.Find("CharacterFrame").GetComponent<IXUISprite>();
			// Both dummies sit under CharacterFrame, one for the player snapshot and one for the
			// sprite shot.
			playerdummy = XSingleton<UiUtility>.singleton.GetCom<IUIDummy>(transform, "CharacterFrame/Snapshot");
			spritedummy = XSingleton<UiUtility>.singleton.GetCom<IUIDummy>(transform, "CharacterFrame/SpriteShot");
			item = transform.Find("left/InfoBack/Item");
			list = XSingleton<UiUtility>.singleton.GetCom<IXUIList>(transform, "recommendation/Grid");
			return;
			}
			IFix.WrappersManagerImpl.GetPatch(24803).__Gen_Wrap_1(this);
		}
	}
}
