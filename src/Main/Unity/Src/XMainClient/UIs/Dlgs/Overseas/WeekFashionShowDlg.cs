/*
 * Drives the weekly fashion show screen. Init reads the ticket reward tiers from config once. Show
 * data is requested from XWeekFashionShowDocument on show and on stack refresh, and Refresh and
 * RefreshButton redraw from the document's ServerData. Init also stores the dialog in doc.dlg, so
 * the dialog and document hold references to each other. The 3D avatar pool is allocated in OnShow
 * and returned in OnHide or OnUnload, and Refresh builds the player and sprite dummies from that
 * pool.
 */
using System;
using System.Collections.Generic;

using XUtliPoolLib;
using UILib;
using UnityEngine;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	///<summary>
	/// 周装扮展示系统.
	///</summary>
	internal class WeekFashionShowDlg : DlgBase<WeekFashionShowDlg, WeekFashionShowBehaviour>
	{
        private XWeekFashionShowDocument doc;
        /// <summary>
        /// Player model shown in the playerdummy slot and rotated by dragging. It is set to null on
        /// hide or unload, so the next Refresh passes null instead of a returned dummy.
        /// </summary>
        private XDummy dummy;
        /// <summary>
        /// Model of the player's first sprite. It is destroyed and cleared by Refresh when there is
        /// no sprite to show.
        /// </summary>
        private XDummy spritedummy;
        /// <summary>
        /// Ticket reward tiers in config order. Item1 is the ticket threshold, and Item2 and Item3
        /// are the item id and count passed to the item drawer.
        /// </summary>
        private List<XTuple<int, int, int>> reward;

        protected  override void  Init()
        {
 	       base.Init();
           doc = XDocuments.GetSpecificDocument<XWeekFashionShowDocument>(XWeekFashionShowDocument.uuID);
           doc.dlg = this;
           // Config is split into tiers by '|' and each tier into three integers by '='. For
           // example, "10=2001=1|30=2002=2" gives tiers (10,2001,1) and (30,2002,2).
           string[] temp = XSingleton<XGlobalConfig>.singleton.GetValue("WeekFashionTicketReward").Split('|');
           reward = new List<XTuple<int,int,int>>();
           for (int i = 0; i < temp.Length; i++)
           {
               string[] s = temp[i].Split('=');
               // A tier with fewer than three parts or non-numeric text throws here, which aborts
               // Init.
               reward.Add(new XTuple<int, int, int>(int.Parse(s[0]), int.Parse(s[1]), int.Parse(s[2])));
           }
        }      

        public override int sysid
        {
            get
            {
                return XSysDefine.XSys_WeekFashion.ToInt();
            }
        }
        public override string fileName
        {
            get
            {
                return "Overseas/WeekFashionShowDlg";
            }
        }

        public override bool pushstack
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

        public override bool fullscreenui
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Re-enables both dummies on their display slots, then asks the document for fresh show
        /// data.
        /// </summary>
        public override void StackRefresh()
        {
            base.StackRefresh();
            XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(dummy, m_uiBehaviour.playerdummy, true);
            XSingleton<X3DAvatarMgr>.singleton.EnableCommonDummy(spritedummy, m_uiBehaviour.spritedummy, true);
            doc.GetFashionShowInfo();
        }
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.shopbtn.RegisterClickEventHandler(OnShopClick);
            uiBehaviour.rankbtn.RegisterClickEventHandler(OnRankClick);
            uiBehaviour.changebtn.RegisterClickEventHandler(OnClickChange);
            uiBehaviour.Competitionbtn.RegisterClickEventHandler(OnClickCompete);
            uiBehaviour.Reviewbtn.RegisterClickEventHandler(OnClickReview);
            uiBehaviour.historybtn.RegisterClickEventHandler(OnClickHistory);
            uiBehaviour.close.RegisterClickEventHandler(OnCloseClick);
            // Dragging on the character frame rotates the player and sprite models together.
            uiBehaviour.CharacterFrame.RegisterSpriteDragEventHandler(_OnCharacterDrag);
            uiBehaviour.help.RegisterSpriteClickEventHandler(OnHelpClick);
          
        }

        protected override void OnShow()
        {
            base.OnShow();
            // The pool is allocated before the data request because Refresh creates its dummies
            // from m_dummPool.
            Alloc3DAvatarPool("WeekFashionShowDlg");
            doc.GetFashionShowInfo();
        }

        protected override void OnHide()
        {
            base.OnHide();
            // The dummies belong to the pool being returned, so the references are cleared.
            Return3DAvatarPool();
            dummy = null;
            spritedummy = null;
        }
        protected override void OnUnload()
        {
            base.OnUnload();
            Return3DAvatarPool();
            dummy = null;
            spritedummy = null;
        }
        private void OnHelpClick(IXUISprite spr)
        {
            DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XStringDefineProxy.GetString("WeekFashionShowHelpTitle"), XStringDefineProxy.GetString("WeekFashionShowHelpDesc"), 40);
        }

        private bool _OnCharacterDrag(Vector2 delta)
        {
            if (dummy != null && !dummy.Deprecated)
            {
                // Horizontal drag is halved and inverted, so dragging 40 units right turns the
                // model by -20. Null or deprecated dummies are skipped.
                XSingleton<X3DAvatarMgr>.singleton.RotateDummy(dummy, -delta.x / 2f);
            }
            if (spritedummy != null && !spritedummy.Deprecated)
            {
                XSingleton<X3DAvatarMgr>.singleton.RotateDummy(spritedummy, -delta.x / 2f);
            }
            return true;
        }

        private bool OnCloseClick(IXUIButton btn)
        {
            SetVisible(false, true);
            return true;
        }
        /// <summary>
        /// 商店
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        private bool OnShopClick(IXUIButton btn)
        {
            DlgBase<MallSystemDlg, MallSystemBehaviour>.singleton.ShowShopSystem(XSysDefine.XSys_Mall_CharmPK, 0ul);
            return true;
        }
        /// <summary>
        /// 排行
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        private bool OnRankClick(IXUIButton btn)
        {
            if (XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_FashionAllRank))
            {
                DlgBase<FashionAllRankView, FashionAllRankBehaviour>.singleton.Show(FashionAllRankMainType.WeekFashion);
            }
            return true;
        }
        /// <summary>
        /// 更换装扮
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        private bool OnClickChange(IXUIButton btn)
        {
            XUtliPoolLib.XSingleton<XGameSysMgr>.singleton.OpenSystem(XSysDefine.XSys_Fashion, 0ul);
            return true;
        }
        /// <summary>
        /// 参赛提示
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        private bool OnClickCompete(IXUIButton btn)
        {
            // Nothing is sent yet. The entry request goes out only if the player confirms, through
            // ComfireCompete.
            XSingleton<UiUtility>.singleton.ShowModalDialog(XStringDefineProxy.GetString("WeekFashionShowCommonOk"), ComfireCompete);
            return true;
        }
        /// <summary>
        /// 请求参赛
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        private  bool ComfireCompete(IXUIButton btn)
        {
            // Sends the entry request through the document, then hides the confirmation modal.
            doc.CompetitionClick();
            DlgBase<ModalDlg, ModalDlgBehaviour>.singleton.SetVisible(false, true);
            return true;
        }
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        private bool OnClickReview(IXUIButton btn)
        {
            doc.GetFashionVsInfo();
            return true;
        }
        /// <summary>
        /// 历史
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        private bool OnClickHistory(IXUIButton btn)
        {
            string s = ParseHistoryLabel();
            DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XStringDefineProxy.GetString("X_UI_WeekFashionShowDlg_0011"), s, 20);
            // Lets a click on a name link in the history text open that role's appearance through
            // OnClickUi.
            DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.RegiestUiClick(OnClickUi);
            return true;
        }
        /// <summary>
        /// 点击名字链接查看外观
        /// </summary>
        /// <param name="param"></param>
        private void OnClickUi(string param)
        {
            // param is the link payload that ParseHistoryLabel built from roleid. Text that is not
            // a ulong makes ulong.Parse throw.
            ulong roleid = ulong.Parse(param);
            doc.GetUnitAppearance(roleid, 4);
        }
        //解析name链接标签
        private string ParseHistoryLabel()
        {
            // An empty history list yields an empty string.
            string des="";
            List<WeekFashionHistoryData> temp = doc.ServerData.list;
            for (int i = 0; i < temp.Count; i++)
            {
                // Wraps the role name in a link that carries roleid, which OnClickUi later parses
                // back.
                string name = XStringFormatHelper.FormatUI(temp[i].rolename, temp[i].roleid);
                string s = XStringDefineProxy.GetString("WeekFashionHistoryDesc");
                // The localized template is first filled with the entry's time. The result is then
                // used as a format string whose {0} receives the name link.
                string time = XSingleton<UiUtility>.singleton.TimeFormatSince1970((uint)temp[i].time, s, false);
                time = string.Format(time, name);
                des += time;
                // Three line breaks follow every entry, including the last.
                des += "\n\n\n";
            }
            return des;
        }

        /// <summary>
        /// Lighter update than Refresh that only toggles the entry button from data.state.
        /// </summary>
        public void RefreshButton()
        {
            WeekFashionServerData data = doc.ServerData;
            m_uiBehaviour.Competitionbtn.gameObject.SetActive( !data.state);
        }

        public void Refresh()
        {
            WeekFashionServerData data = doc.ServerData;
            // Without unit data the existing player dummy is left as it is. Otherwise the current
            // dummy is passed in and the returned one replaces it.
            if (data.unit != null)
            {
                dummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonRoleDummy(m_dummPool, data.unit, m_uiBehaviour.playerdummy, dummy);
            }
            //创建精灵
            var sd = XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID);
            // Only the unit's first sprite is shown. No unit, or an empty sprite list, gives null.
            var data1 = data.unit != null && data.unit.sprites.Count > 0 ? sd._SpriteTable.GetBySpriteID(data.unit.sprites[0].SpriteID) : null;

            if (data1!=null)
            {
                spritedummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, data1.SpriteModelID, m_uiBehaviour.spritedummy, spritedummy, 1f);
            }
            else if (spritedummy!=null)
            {
                XSingleton<X3DAvatarMgr>.singleton.DestroyDummy(m_dummPool, spritedummy);
                spritedummy = null;
            }
            // Ranks up to 3 use a sprite named "N" plus the rank, and higher ranks show the number
            // as text. Exactly one of the two is active.
            m_uiBehaviour.rankspr.gameObject.SetActive(data.myrank <= 3);
            m_uiBehaviour.ranklabel.gameObject.SetActive(data.myrank > 3);
            if (data.myrank <=3)
            {
                m_uiBehaviour.rankspr.SetSprite("N" + data.myrank.ToString());
                
            }
            else
            {
                m_uiBehaviour.ranklabel.SetText(data.myrank.ToString());
            }
            // Picks the first tier whose threshold is above the current tickets, or the last tier
            // once all are reached. With thresholds 10, 30 and 50, 25 tickets shows 25/30, and 60
            // tickets shows 60/50 with the last reward. Needs at least one configured tier.
            XTuple<int, int, int> temp = null;
            for (int i = 0; i < reward.Count; i++)
            {
                if (data.nowticket<reward[i].Item1)
                {
                    temp = reward[i];
                    break;
                }
                else if (i==reward.Count-1)
                {
                    temp = reward[i];
                }
            }
            m_uiBehaviour.ticketnum.SetText(data.nowticket.ToString() + "/" + temp.Item1.ToString());
            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(m_uiBehaviour.item.gameObject, temp.Item2, temp.Item3, false);
            XSingleton<UiUtility>.singleton.SetItemClick(m_uiBehaviour.item, temp.Item2);
            // Returns every star first, then fetches one per support point, so the visible count
            // equals data.support.
            m_uiBehaviour.starpool.ReturnAll(false);
            for (int i = 0; i < data.support; i++)
            {
                m_uiBehaviour.starpool.FetchGameObject(false);
            }
            m_uiBehaviour.list.Refresh();
            // Same toggle as RefreshButton: the entry button shows only while data.state is false.
            m_uiBehaviour.Competitionbtn.gameObject.SetActive(!data.state);
            m_uiBehaviour.time.SetText(XStringDefineProxy.GetString("WeekFashionShowTime"));
        }
    }
}
