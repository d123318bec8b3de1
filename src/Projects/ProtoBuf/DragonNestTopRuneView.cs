using System;
using System.Collections;
using System.Collections.Generic;
using XUtliPoolLib;
using UnityEngine;
using XMainClient.UI.UICommon;
using TALNEVEX;
using UILib;

using XMainClient.UI;

namespace XMainClient
{
	internal class XDragonNestTopRuneView : DlgBase<XDragonNestTopRuneView, XDragonNestTopRuneBehaviour>
	{
		private XDragonNestDocument _doc;

		private XExpeditionDocument _expDoc;

		private XMainInterfaceDocument _mainDoc;

		private string m_PPTEnoughColor;

		private string m_PPTNotEnoughColor;

        public GameObject selectTabObj
        {
            get
            {
                return this.m_SelectTabObj;
            }
            private set
            {
                this.m_SelectTabObj = value;
            }
        }

        private GameObject m_SelectTabObj;

		private Dictionary<int, XDummy> m_AvatarDummys = new Dictionary<int, XDummy>();

		private XDummy m_Dummy;

		private uint time_token;

		private int cacheType;

		public override string fileName
		{
			get
			{
				return "GameSystem/ReddragonDlgNew";
			}
		}

		public override int layer
		{
			get
			{
				return 1;
			}
		}

		public override bool pushstack
		{
			get
			{
				return true;
			}
		}

		public override bool fullscreenui
		{
			get
			{
				return true;
			}
		}

		public override bool hideMainMenu
		{
			get
			{
				return true;
			}
		}

		public override bool autoload
		{
			get
			{
				return true;
			}
		}

		protected override void Init()
		{
			base.Init();
			this._doc = XDocuments.GetSpecificDocument<XDragonNestDocument>(XDragonNestDocument.uuID);
			this._expDoc = XDocuments.GetSpecificDocument<XExpeditionDocument>(XExpeditionDocument.uuID);
			this._mainDoc = XDocuments.GetSpecificDocument<XMainInterfaceDocument>(XMainInterfaceDocument.uuID);
			this.m_PPTEnoughColor = XSingleton<XGlobalConfig>.singleton.GetValue("PPTEnoughColor");
			this.m_PPTNotEnoughColor = XSingleton<XGlobalConfig>.singleton.GetValue("PPTNotEnoughColor");
		}

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            this.uiBehaviour.m_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnCloseBtnClickedEvent));
            this.uiBehaviour.m_EnterBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnEnterBtnClickedEvent));
            this.uiBehaviour.m_DonateBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnDonateBtnClickedEvent));
            this.uiBehaviour.m_RankBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnRankBtnClickedEvent));
            this.uiBehaviour.ClosePassRankBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.ClosePassRankObj));
            this.uiBehaviour.FirstPassBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OpenFirstPassPanel));
            this.uiBehaviour.CloseFirstPassBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.CloseFirstPassRankObj));
            this.uiBehaviour.leftSpr.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnLeftSprClicked));
            this.uiBehaviour.rightSpr.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnRightSprClicked));
            this.uiBehaviour.helpMain.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.HelpMainOnClick));
            this.uiBehaviour.helpP.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.HelpPOnClick));
        }

		private void HelpMainOnClick(IXUISprite sp)
		{
			DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XSysDefine.XSys_DragonNest_TopRune);
		}

        private void HelpPOnClick(IXUISprite sp)
        {
            string title = XStringDefineProxy.GetString("topRuneTitle");
            string content = XStringDefineProxy.GetString("topRuneContent");
            DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(title, content, 40);
        }

		private bool needReqRank = true;

		private void OnRankBtnClickedEvent(IXUISprite sp)
		{
			if (this.needReqRank)
			{
				this._doc.SendQueryRankInfoTopRune(0u, true);
				this.needReqRank = false;
				XSingleton<XTimerMgr>.singleton.KillTimer(this.time_token);
				this.time_token = 0u;
				this.time_token = XSingleton<XTimerMgr>.singleton.SetTimer(1f, new XTimerMgr.ElapsedEventHandler(this.OnReqRank), null);
			}
			else
			{
				if (!this.uiBehaviour.PassRankObj.activeInHierarchy)
				{
					this.uiBehaviour.PassRankObj.SetActive(true);
				}
				bool active = this._doc.RankListData.Count <= 0;
				this.uiBehaviour.RankEmptyTips.SetActive(active);
			}
		}

		private void OnReqRank(object o = null)
		{
			this.needReqRank = true;
			XSingleton<XTimerMgr>.singleton.KillTimer(this.time_token);
		}

		private void ClosePassRankObj(IXUISprite sp)
		{
			if (this.uiBehaviour.PassRankObj.activeInHierarchy)
			{
				this.uiBehaviour.PassRankObj.SetActive(false);
			}
		}

        private void OnDonateBtnClickedEvent(IXUISprite sp)
        {
            bool flag = true;
            if (XSingleton<XGameSysMgr>.singleton.GetSystemOpenLevel(XSysDefine.XSys_DragonNest_TopRune) > (long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level))
            {
                flag = false;
            }
            else
            {
                bool flag2 = false;
                bool flag3 = false;
                TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
                if (curSelectTopDNListRowData != null && curSelectTopDNListRowData.OpenLimit.bufferRef != null)
                {
                    int num = (int)curSelectTopDNListRowData.OpenLimit[0];
                    int num2 = (int)curSelectTopDNListRowData.OpenLimit[1];
                    if (num != 1)
                    {
                        if (num == 2)
                        {
                            flag2 = !this._doc.IsPass(num2);
                        }
                    }
                    else
                    {
                        flag2 = ((long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < num2);
                    }
                }
                ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID(curSelectTopDNListRowData.DragonNestID);
                flag3 = ((long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < (long)((ulong)expeditionDataByID.RequiredLevel));
                flag = (!flag2 && !flag3);
            }

            if (flag)
            {
                this._doc.SendTopRuneDN(this._doc.CurrTopRuneDNType, XDragonNestDocument.TopRuneReqOp.ReqDonate);
            }
            else
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("TopDNCanNotDonate"), "fece00");
            }
        }
        
        private bool OnCloseBtnClickedEvent(IXUIButton btn)
		{
			this.SetVisibleWithAnimation(false, null);
			return true;
		}

		private bool OnEnterBtnClickedEvent(IXUIButton btn)
		{
			if (XSingleton<XGameSysMgr>.singleton.GetSystemOpenLevel(XSysDefine.XSys_DragonNest_TopRune) > (long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level))
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("ERR_INVFIGHT_ME_LEVEL"), "fece00");
				return false;
			}
			bool flag = false;
			bool flag2 = false;
			TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
			if (curSelectTopDNListRowData != null && curSelectTopDNListRowData.OpenLimit.bufferRef != null)
			{
				int num = (int)curSelectTopDNListRowData.OpenLimit[0];
				int num2 = (int)curSelectTopDNListRowData.OpenLimit[1];
				if (num != 1)
				{
					if (num == 2)
					{
						flag = !this._doc.IsPass(num2);
					}
				}
				else
				{
					flag = ((long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < num2);
				}
			}
			ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID(curSelectTopDNListRowData.DragonNestID);
			flag2 = ((long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < (long)((ulong)expeditionDataByID.RequiredLevel));
			if (flag || flag2)
			{
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("IS_LOCK"), "fece00");
				return false;
			}
			XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID).SetAndMatch((int)this._doc.CurTopRuneDNExpID);
			return true;
		}

		private void OnTabLockClicked(IXUISprite sp)
		{
			TopDragonNestList.RowData topDNListRowData = this._doc.GetTopDNListRowData((int)sp.ID);
			if (topDNListRowData != null)
			{
				ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID(topDNListRowData.DragonNestID);
				if (expeditionDataByID != null)
				{
                    XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("UnlockByLevel", new object[]
					{
						expeditionDataByID.RequiredLevel.ToString(),
						expeditionDataByID.DNExpeditionName
					}), "fece00");
				}
			}
		}

		private void OnNestLockClicked(IXUISprite sp)
		{
			TopDragonNestList.RowData topDNListRowData = this._doc.GetTopDNListRowData((int)sp.ID);
			if (topDNListRowData != null)
			{
				int num = 0;
				int index = 0;
				if (topDNListRowData.OpenLimit.bufferRef != null)
				{
					num = (int)topDNListRowData.OpenLimit[0];
					index = (int)topDNListRowData.OpenLimit[1];
					if (num == 2)
					{
						TopDragonNestList.RowData topDNListRowData2 = this._doc.GetTopDNListRowData(index);
						if (topDNListRowData2 != null)
						{
							string dNExpeditionName = this._expDoc.GetExpeditionDataByID(topDNListRowData2.DragonNestID).DNExpeditionName;
                            XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("UnlockByFinishPreStage", new object[]
							{
								dNExpeditionName
							}), "fece00");
						}
					}
					else
					{
						XSingleton<XDebug>.singleton.AddWarningLog("the openLimit key is: " + num, null, null, null, null, null);
					}
				}
			}
		}

        public override int[] GetTitanBarItems()
        {
            base.GetTitanBarItems();
            return null;
        }

		private void OnTabClicked(IXUISprite sp)
		{
			if (this._doc.CurrTopRuneDNType == (int)sp.ID)
			{
				return;
			}
			this._doc.CurrTopRuneDNType = (int)sp.ID;
			this._doc.SetCurTopRuneDNExpId();
			if (this.selectTabObj != null)
			{
				this.selectTabObj.transform.Find("BgSelected").gameObject.SetActive(false);
			}
			this.selectTabObj = sp.gameObject;
			if (this.selectTabObj != null)
			{
				this.selectTabObj.transform.Find("BgSelected").gameObject.SetActive(true);
			}
			this.DeleteAvatar();
			base.Alloc3DAvatarPool("ReddragonDlg");
			this.SetupDetailFrame();
			this._doc.SendQueryRankInfoTopRune(0u, false);
		}

        public override int sysid
		{
			get
			{
                return XFastEnumIntEqualityComparer<XSysDefine>.ToInt(XSysDefine.XSys_DragonNest_TopRune);
			}
		}

		protected override void OnShow()
		{
			base.OnShow();
			this._doc.SendTopRuneDN(1, XDragonNestDocument.TopRuneReqOp.ReqInfo);
			this.needReqRank = true;
		}

		protected override void OnHide()
		{
			base.OnHide();
			this.DeleteAvatar();
			this.m_Dummy = null;
			XSingleton<XInput>.singleton.Freezed = false;
            XSingleton<XTimerMgr>.singleton.KillTimer(this.time_token);
        }

        protected override void OnUnload()
		{
			base.OnUnload();
            XSingleton<XTimerMgr>.singleton.KillTimer(time_token);
            time_token = 0;
            DeleteAvatar();
			m_Dummy = null;
			currCanFightTab = null;
		}

		public void RefreshUI()
		{
			base.Alloc3DAvatarPool("ReddragonDlgNew");
            this.uiBehaviour.m_Title.SetText(XSingleton<XStringTable>.singleton.GetString("TopRuneDNTitle"));
			this.SetupTabFrame();
			if (XSingleton<XGameSysMgr>.singleton.GetSystemOpenLevel(XSysDefine.XSys_DragonNest_TopRune) > (long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level))
			{
				List<TopDragonNestList.RowData> topDNList = this._doc.GetTopRuneDNList();
				if (topDNList != null && topDNList.Count > 0)
				{
					this._doc.CurrTopRuneDNType = topDNList[0].Type;
					this._doc.SetCurTopRuneDNExpId();
				}
			}
			this.SetupDetailFrame();
			this._doc.SendQueryRankInfoTopRune(0u, false);
		}

		private List<TopDragonNestList.RowData> topDNList;

		private IXUISprite currCanFightTab;

		private void SetupTabFrame()
		{
			this.topDNList = this._doc.GetTopRuneDNList();
			this.uiBehaviour.m_TabTplPool.ReturnAll(false);
            this.uiBehaviour.StartCoroutine(this.DoTabInit());
		}

		private IEnumerator DoTabInit()
		{
			if (this.topDNList != null)
			{
				int i = 0;
				int count = this.topDNList.Count;
				while (i < count)
				{
					ExpeditionTable.RowData dn_data = this._expDoc.GetExpeditionDataByID(this.topDNList[i].DragonNestID);

					if (dn_data == null || dn_data.RequiredLevel != 1000)
					{
						GameObject obj = this.uiBehaviour.m_TabTplPool.FetchGameObject(false);
						this.SetupTabTpl(i, obj, this.topDNList[i]);
						obj.transform.localPosition = this.uiBehaviour.m_TabTplPool.TplPos - new Vector3(0f, (float)(i * this.uiBehaviour.m_TabTplPool.TplHeight));
						yield return null;
					}
					int num = i;
					i = num + 1;
				}
			}
			yield return null;
			if (this.currCanFightTab != null)
			{
				this.OnTabClicked(this.currCanFightTab);
				this.currCanFightTab.transform.Find("BgSelected").gameObject.SetActive(true);
			}
			yield break;
		}

		private enum OpenLimitState
		{
			LevelLimit = 1,
			FrontTypePassLimit
		}

		private void SetupTabTpl(int idnex, GameObject go, TopDragonNestList.RowData data)
		{
			bool flag = false;
			int num = 0;
			int num2 = 0;
			if (data.OpenLimit.bufferRef != null)
			{
				num = (int)data.OpenLimit[0];
				num2 = (int)data.OpenLimit[1];
				if (num != 1)
				{
					if (num == 2)
					{
						flag = !this._doc.IsPass(num2);
					}
				}
				else
				{
					flag = ((long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < num2);
				}
			}
			ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID(data.DragonNestID);
			bool flag2 = (long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < (long)((ulong)expeditionDataByID.RequiredLevel);
			bool flag3 = flag || flag2;
			Transform transform = go.transform.Find("BgNormal");
			go.transform.Find("BgSelected").gameObject.SetActive(false);
			transform.Find("Lock").gameObject.SetActive(flag3);
			transform.gameObject.SetActive(true);
			IXUISprite component = go.GetComponent<IXUISprite>();
			IXUILabel component2 = transform.Find("Label").GetComponent<IXUILabel>();
			IXUILabel component3 = transform.Find("NUM").GetComponent<IXUILabel>();
			IXUISprite component4 = transform.Find("Icon").GetComponent<IXUISprite>();
			component2.SetText(expeditionDataByID.DNExpeditionName);
			component4.SetSprite(data.Icon, data.BossAtlas, false, false);
			component3.SetText(expeditionDataByID.RequiredLevel.ToString());
			component.ID = (ulong)((long)data.Type);
			IXUILabel component5 = go.transform.Find("BgSelected/NUM").GetComponent<IXUILabel>();
			IXUILabel component6 = go.transform.Find("BgSelected/Label").GetComponent<IXUILabel>();
			IXUISprite component7 = go.transform.Find("BgSelected/Icon").GetComponent<IXUISprite>();
			component6.SetText(expeditionDataByID.DNExpeditionName);
			component5.SetText(expeditionDataByID.RequiredLevel.ToString());
			component7.SetSprite(data.Icon, data.BossAtlas, false, false);
			if (flag3)
			{
				if (flag)
				{
					if (num == 1)
					{
						component.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnTabLockClicked));
					}
					else if (num == 2)
					{
						component.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnNestLockClicked));
					}
				}
				else if (flag2)
				{
					component.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnTabLockClicked));
				}
			}
			else
			{
				component.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnTabClicked));
				this.currCanFightTab = component;
			}
		}

		private void SetupDetailFrame()
		{
			ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)this._doc.CurTopRuneDNExpID);
			TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
			if (expeditionDataByID == null || curSelectTopDNListRowData == null)
			{
				return;
			}
			TopDragonNestInfo infoByType = this._doc.GetInfoByType(this._doc.CurrTopRuneDNType);
			if (infoByType != null && infoByType.strengthSpecified)
			{
				double num = (double)expeditionDataByID.DisplayPPT * infoByType.strength * 0.01;
				this.uiBehaviour.m_SugPPT.SetText(string.Format("[{0}]{1}[-]", (num <= (double)XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic)) ? this.m_PPTEnoughColor : this.m_PPTNotEnoughColor, num.ToString()));
			}
			else
			{
				this.uiBehaviour.m_SugPPT.SetText(string.Format("[{0}]{1}[-]", (expeditionDataByID.DisplayPPT <= XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic)) ? this.m_PPTEnoughColor : this.m_PPTNotEnoughColor, expeditionDataByID.DisplayPPT.ToString()));
			}
			this.uiBehaviour.m_MyPPT.SetText(XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic).ToString("0"));
			this.uiBehaviour.m_SugAttr.SetText(curSelectTopDNListRowData.SuggestAttr);
			this.uiBehaviour.m_SugMember.SetText(expeditionDataByID.PlayerNumber.ToString());
			this.uiBehaviour.m_NestName.SetText(expeditionDataByID.DNExpeditionName);
			this.SetupItemList();
			this.SetupBossStandNode();
			this._mainDoc.OnTopUIRefreshed(this);
			this.RefreshProgress();
		}

		public void RefreshSugPPT()
		{
			ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)this._doc.CurTopRuneDNExpID);
			TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
			if (expeditionDataByID == null || curSelectTopDNListRowData == null)
			{
				return;
			}
			TopDragonNestInfo infoByType = this._doc.GetInfoByType(this._doc.CurrTopRuneDNType);
			if (infoByType != null && infoByType.strengthSpecified)
			{
				double num = (double)expeditionDataByID.DisplayPPT * infoByType.strength * 0.01;
				this.uiBehaviour.m_SugPPT.SetText(string.Format("[{0}]{1}[-]", (num <= (double)XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic)) ? this.m_PPTEnoughColor : this.m_PPTNotEnoughColor, num.ToString()));
				return;
			}
			this.uiBehaviour.m_SugPPT.SetText(string.Format("[{0}]{1}[-]", (expeditionDataByID.DisplayPPT <= XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic)) ? this.m_PPTEnoughColor : this.m_PPTNotEnoughColor, expeditionDataByID.DisplayPPT.ToString()));
		}

		public void RefreshProgress()
		{
			TopDragonNestInfo infoByType = this._doc.GetInfoByType(this._doc.CurrTopRuneDNType);
			if (infoByType != null)
			{
				this.uiBehaviour.m_CurDNStrengthLb.SetText(infoByType.strength.ToString());
				int num = infoByType.donatecount;
                TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
				int num2 = curSelectTopDNListRowData.Donate.count - 1;
				int num3 = curSelectTopDNListRowData.Donate[num2, 0];
				int maxweak = infoByType.maxweak;
                string @string = XStringDefineProxy.GetString("topRuneProgress", new object[]
                {
                    maxweak,
                    num,
                    num3
                });
                uiBehaviour.m_weakLb.SetText(@string);
				if (this.uiBehaviour.ProgressBarBg != null)
				{
					float num4 = (float)num / (float)num3;
					int num5 = Mathf.FloorToInt((float)this.uiBehaviour.ProgressBarBg.spriteWidth * num4);
					this.uiBehaviour.ProgressBar1.spriteWidth = num5;
				}
				int @int = XSingleton<XGlobalConfig>.singleton.GetInt("TopDragonDonateItemID");
				if (@int == 0)
				{
					@int = 1300;
				}
				ItemList.RowData itemConf = XBagDocument.GetItemConf(@int);
				if (itemConf != null)
				{
					int int2 = XSingleton<XGlobalConfig>.singleton.GetInt("TopRuneDNDonateCostNum");
					this.uiBehaviour.m_DonateCostLb.SetText("x" + int2);
					this.uiBehaviour.m_DonateCostIcon.SetSprite(itemConf.ItemIcon[0], itemConf.ItemAtlas[0], false, false);
					int num6 = (int)XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemCount(@int);
					this.uiBehaviour.weakBtnRedPoint.SetActive(num6 >= int2);
				}
			}
		}

		private void SetupItemList()
		{
			TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
			if (curSelectTopDNListRowData == null)
			{
				return;
			}
			this.uiBehaviour.m_ItemTplPool.FakeReturnAll();
			int num = 0;
			List<TopDragonNestRankReward.RowData> list;
			if (XDragonNestDocument.topDNRankDic.TryGetValue(curSelectTopDNListRowData.Type, out list))
			{
				TopDragonNestRankReward.RowData rowData = list[0];
				int count = rowData.Reward.Count;
				num = count;
				for (int i = 0; i < count; i++)
				{
					int num2 = (int)rowData.Reward[i, 0];
					int num3 = (int)rowData.Reward[i, 1];
					if (num2 != 0 && num3 != 0)
					{
						GameObject gameObject = this.uiBehaviour.m_ItemTplPool.FetchGameObject(false);
                        XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(gameObject, num2, num3, false);
						gameObject.transform.localPosition = new Vector3(this.uiBehaviour.m_ItemTplPool.TplPos.x + (float)i * this.uiBehaviour.m_ItemTplPool.TplWidth, this.uiBehaviour.m_ItemTplPool.TplPos.y);
						IXUISprite component = gameObject.transform.Find("Icon").GetComponent<IXUISprite>();
						component.ID = (ulong)((long)num2);
						component.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnShowTips));
					}
				}
			}
			SceneTable.RowData sceneData = XSingleton<XSceneMgr>.singleton.GetSceneData(curSelectTopDNListRowData.DragonNestID);
			if (sceneData != null && sceneData.FirstDownDrop != null)
			{
				List<DropList.RowData> list2 = new List<DropList.RowData>();
				uint[] array = new uint[sceneData.FirstDownDrop.Length];
				for (int j = 0; j < array.Length; j++)
				{
					array[j] = (uint)sceneData.FirstDownDrop[j];
				}
				XBagDocument.TryGetDropConf(array, ref list2);
				int num5 = 0;
				while (num5 < list2.Count)
				{
					int itemID = list2[num5].ItemID;
					int itemCount = list2[num5].ItemCount;
					GameObject gameObject2 = this.uiBehaviour.m_ItemTplPool.FetchGameObject(false);
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(gameObject2, itemID, itemCount, false);
					int num6 = num + num5;
					gameObject2.transform.localPosition = new Vector3(this.uiBehaviour.m_ItemTplPool.TplPos.x + (float)num6 * this.uiBehaviour.m_ItemTplPool.TplWidth, this.uiBehaviour.m_ItemTplPool.TplPos.y);
					IXUISprite component2 = gameObject2.transform.Find("Icon").GetComponent<IXUISprite>();
					component2.ID = (ulong)((long)itemID);
					component2.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnShowTips));
					num5++;
				}
			}
			this.uiBehaviour.m_ItemTplPool.ActualReturnAll(false);
		}

		private void OnShowTips(IXUISprite spr)
		{
			XItem xitem = XBagDocument.MakeXItem((int)spr.ID, false);
            XSingleton<UiUtility>.singleton.ShowTooltipDialogWithSearchingCompare(xitem, spr, false, 0u, false);
		}
		
		private void SetupBossStandNode()
		{
			ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)this._doc.CurTopRuneDNExpID);
			TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
			if (expeditionDataByID == null || curSelectTopDNListRowData == null)
			{
				return;
			}
			uint bossID = (uint)curSelectTopDNListRowData.DragonNestAvatar;
			this.CreateAvatar(this.uiBehaviour.m_BossPostion, bossID);
		}

		private void CreateAvatar(IUIDummy snapShot, uint bossID)
		{
            XEntityStatistics.RowData byID = XSingleton<XEntityMgr>.singleton.EntityStatistics.GetByID(bossID);
			XEntityPresentation.RowData byPresentID = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(byID.PresentID);
            this.m_Dummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(this.m_dummPool, byID.PresentID, snapShot, this.m_Dummy, 1f);
			this.m_Dummy.Scale = byPresentID.UIAvatarScale;
			this.m_Dummy.EngineObject.SetLocalPRS(Vector3.zero, true, Quaternion.identity, true, Vector3.one * this.m_Dummy.Scale, true);
		}

		private void DeleteAvatar()
		{
			base.Return3DAvatarPool();
			this.m_AvatarDummys.Clear();
		}

		public void RefreshRankView()
		{
			if (!this.uiBehaviour.PassRankObj.activeInHierarchy)
			{
				this.uiBehaviour.PassRankObj.SetActive(true);
			}
			this.uiBehaviour.m_itemRankPool.ReturnAll(true);
			this.uiBehaviour.PanelScrollview.ResetPosition();
			bool active = this._doc.RankListData == null || this._doc.RankListData.Count <= 0;
			this.uiBehaviour.RankEmptyTips.SetActive(active);
			if (this._doc.RankListData != null)
			{
				for (int i = 0; i < this._doc.RankListData.Count; i++)
				{
					GameObject gameObject = this.uiBehaviour.m_itemRankPool.FetchGameObject(false);
					gameObject.transform.localScale = Vector3.one;
					gameObject.transform.localPosition = new Vector3(0f, -83f * (float)i, 0f);
					RankData rankData = this._doc.RankListData[i];
					IXUISprite ixuisprite = gameObject.transform.Find("RankImage").GetComponent<IXUISprite>();
					IXUILabel ixuilabel = gameObject.transform.Find("Rank").GetComponent<IXUILabel>();
					if (ixuisprite != null && ixuilabel != null)
					{
						ixuisprite.SetVisible(true);
						ixuilabel.SetVisible(false);
						uint rank = rankData.Rank;
						switch (rank)
						{
						case 0u:
							ixuisprite.SetSprite("N1");
							break;
						case 1u:
							ixuisprite.SetSprite("N2");
							break;
						case 2u:
							ixuisprite.SetSprite("N3");
							break;
						default:
							ixuisprite.SetVisible(false);
							ixuilabel.SetVisible(true);
							string value = string.Format("No.{0}", rankData.Rank + 1u);
							ixuilabel.SetText(value.ToString());
							break;
						}
					}
					int childCount = gameObject.transform.Find("Labs").childCount;
					for (int j = 0; j < childCount; j++)
					{
						GameObject gameObject2 = gameObject.transform.Find("Labs/" + j).gameObject;
						if (j < rankData.RoleNames.Count)
						{
							gameObject2.SetActive(true);
							IXUILabelSymbol component = gameObject2.GetComponent<IXUILabelSymbol>();
							if (component != null)
							{
								component.InputText = rankData.RoleNames[j];
							}
						}
						else
						{
							gameObject2.SetActive(false);
						}
					}
					string value2 = XSingleton<UiUtility>.singleton.TimeFormatSince1970((int)rankData.time, XStringDefineProxy.GetString("TimeFormate"), true);
					IXUILabel ixuilabel2 = gameObject.transform.Find("Time").GetComponent<IXUILabel>();
					if (ixuilabel2 != null)
					{
						ixuilabel2.SetText(value2.Replace("/n", "\n"));
					}
					GameObject gameObject3 = gameObject.transform.Find("Item").gameObject;
					List<TopDragonNestRankReward.RowData> list;
					if (XDragonNestDocument.topDNRankDic.TryGetValue(this._doc.CurrTopRuneDNType, out list))
					{
						if (!gameObject3.activeSelf)
						{
							gameObject3.SetActive(true);
						}
						bool flag = false;
						for (int k = 0; k < list.Count; k++)
						{
							TopDragonNestRankReward.RowData rowData = list[k];
							int num = rowData.Rank[0];
							int num2 = rowData.Rank[1];
							uint num3 = rankData.Rank + 1u;
							if ((long)num3 >= (long)num && (long)num3 <= (long)num2)
							{
								flag = true;
								int num4 = (int)rowData.Reward[0, 0];
								int num5 = (int)rowData.Reward[0, 1];
								if (XBagDocument.GetItemConf(num4) == null)
								{
									break;
								}
                                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(gameObject3, num4, num5, false);
								IXUISprite component2 = gameObject3.transform.Find("Icon").GetComponent<IXUISprite>();
								if (component2 == null)
								{
									break;
								}
								component2.ID = (ulong)((long)num4);
                                component2.RegisterSpriteClickEventHandler(delegate(IXUISprite spr)
								{
                                    XSingleton<UiUtility>.singleton.ShowDetailTooltip((int)spr.ID, spr.gameObject);
								});
								break;
							}
						}
						if (!flag)
						{
							gameObject3.SetActive(false);
						}
					}
				}
			}
		}

		private void OnClickavata(IXUISprite sp)
		{
			if (sp == null)
			{
				return;
			}
			XCharacterCommonMenuDocument.ReqCharacterMenuInfo(sp.ID, false);
		}

		private void OnLeftSprClicked(IXUISprite sp)
		{
			int num = 0;
			if (this.cacheType == 0)
			{
				num = this._doc.CurrTopRuneDNType - 1;
				this.cacheType = num;
			}
			else
			{
				this.cacheType--;
				num = this.cacheType;
			}
			if (num == 1)
			{
				this.uiBehaviour.leftSpr.SetVisible(false);
				this.uiBehaviour.rightSpr.SetVisible(true);
			}
			if (!this.uiBehaviour.rightSpr.IsVisible())
			{
				this.uiBehaviour.rightSpr.SetVisible(true);
			}
			if (this._doc.GetTopDNListRowData(num) == null)
			{
				return;
			}
			this._doc.SendTopRuneDN(num, XDragonNestDocument.TopRuneReqOp.TopFirstPass);
		}

		private void OnRightSprClicked(IXUISprite sp)
		{
			int num = 0;
			if (this.cacheType == 0)
			{
				num = this._doc.CurrTopRuneDNType + 1;
				this.cacheType = num;
			}
			else
			{
				this.cacheType++;
				num = this.cacheType;
			}
			if (XDragonNestDocument.topDNList != null && num >= XDragonNestDocument.topDNList.Count)
			{
				this.uiBehaviour.leftSpr.SetVisible(true);
				this.uiBehaviour.rightSpr.SetVisible(false);
			}
			if (!this.uiBehaviour.leftSpr.IsVisible())
			{
				this.uiBehaviour.leftSpr.SetVisible(true);
			}
			if (this._doc.GetTopDNListRowData(num) == null)
			{
				return;
			}
			this._doc.SendTopRuneDN(num, XDragonNestDocument.TopRuneReqOp.TopFirstPass);
		}

		private void OpenFirstPassPanel(IXUISprite sp)
		{
			if (!this.uiBehaviour.FirstPassObj.activeInHierarchy)
			{
				this.uiBehaviour.FirstPassObj.SetActive(true);
			}
			this._doc.SendTopRuneDN(this._doc.CurrTopRuneDNType, XDragonNestDocument.TopRuneReqOp.TopFirstPass);
		}

		private void CloseFirstPassRankObj(IXUISprite sp)
		{
			if (this.uiBehaviour.FirstPassObj.activeInHierarchy)
			{
				this.uiBehaviour.FirstPassObj.SetActive(false);
			}
		}

		public void FillAvata()
		{
			if (this._doc.heroInfos == null || this._doc.heroInfos.Count == 0)
			{
				this.SetDefault();
				return;
			}
			this.FillTopLab();
			List<GameObject> list = null;
			this.uiBehaviour.emptyLb.SetVisible(false);
			if (this._doc.heroInfos.Count <= 4)
			{
				this.uiBehaviour.m_fourPos.SetActive(true);
				this.uiBehaviour.m_sixPos.SetActive(false);
				list = this.uiBehaviour.m_fourList;
			}
			else if (this._doc.heroInfos.Count <= 6)
			{
				this.uiBehaviour.m_fourPos.SetActive(false);
				this.uiBehaviour.m_sixPos.SetActive(true);
				list = this.uiBehaviour.m_sixList;
			}
			if (list == null)
			{
				return;
			}
			this.uiBehaviour.m_ItemPool.ReturnAll(false);
			for (int i = 0; i < this._doc.heroInfos.Count; i++)
			{
				UnitAppearance unitAppearance = this._doc.heroInfos[i];
				GameObject gameObject = this.uiBehaviour.m_ItemPool.FetchGameObject(false);
				gameObject.transform.parent = list[i].transform;
				if (this._doc.heroInfos.Count == 1)
				{
					list[i].transform.localPosition = new Vector3(90f, 0f, 0f);
				}
				gameObject.transform.localScale = Vector3.one;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.Find("Name/Lab").GetComponent<IXUILabel>().SetText(unitAppearance.unitName);
				IXUISprite ixuisprite = gameObject.transform.Find("Name/Icon").GetComponent<IXUISprite>();
				ProfSkillTable.RowData byProfID = XSingleton<XProfessionSkillMgr>.singleton.GetByProfID((int)(unitAppearance.unitType % 10u));
				if (byProfID != null)
				{
					ixuisprite.SetSprite(byProfID.ProfIcon, byProfID.ProIconAtlas, false, false);
				}
				gameObject.transform.Find("GuildName/Lab").GetComponent<IXUILabel>().SetText((unitAppearance.outlook != null && unitAppearance.outlook.guild != null) ? unitAppearance.outlook.guild.name : string.Empty);
				ixuisprite = gameObject.transform.Find("GuildName/Icon").GetComponent<IXUISprite>();
				ixuisprite.SetSprite((unitAppearance.outlook != null && unitAppearance.outlook.guild != null) ? XSingleton<XCommon>.singleton.StringCombine("ghicon_", unitAppearance.outlook.guild.icon.ToString()) : string.Empty);
				this.uiBehaviour.m_Snapshots[i] = gameObject.transform.Find("Snapshot").GetComponent<IUIDummy>();
				ixuisprite = gameObject.transform.Find("Box").GetComponent<IXUISprite>();
				ixuisprite.ID = unitAppearance.uID;
				ixuisprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnClickavata));
			}
			for (int j = this._doc.heroInfos.Count; j < this.uiBehaviour.m_Snapshots.Length; j++)
			{
				this.uiBehaviour.m_Snapshots[j] = null;
			}
			this.RefreshAvataData();
		}

		private void SetDefault()
		{
			this.uiBehaviour.firstPassTeamTitleLb.SetText(string.Empty);
			this.uiBehaviour.m_fourPos.SetActive(false);
			this.uiBehaviour.m_sixPos.SetActive(false);
			this.uiBehaviour.emptyLb.SetVisible(true);
		}

		private void FillTopLab()
		{
			if (this._doc.RankListData != null && this._doc.RankListData.Count > 0)
			{
				uint time = this._doc.RankListData[0].time;
				string text = XSingleton<UiUtility>.singleton.TimeFormatSince1970((int)time, XStringDefineProxy.GetString("FirstPassTeamTime"), true);
                text = XSingleton<XCommon>.singleton.StringCombine(text, this.uiBehaviour.m_NestName.GetText());
				this.uiBehaviour.firstPassTeamTitleLb.SetText(text);
			}
		}

		private void RefreshAvataData()
		{
			for (int i = 0; i < this._doc.heroInfos.Count && i < FirstPassDocument.MaxAvata; i++)
			{
				if (this.uiBehaviour.m_Snapshots[i] != null)
				{
                    this.uiBehaviour.m_dummys[i] = XSingleton<X3DAvatarMgr>.singleton.CreateCommonRoleDummy(this.m_dummPool, this._doc.heroInfos[i], this.uiBehaviour.m_Snapshots[i], this.uiBehaviour.m_dummys[i]);
				}
			}
		}
    }
}
