/*
 * Drives the equip reforge panel for the equip whose uid is in the document's SelectUid.
 * FillContent redraws three parts in order: the selected item and tips, one pooled row per entry
 * of the document's ReforgeDataList, and the cost items checked against bag counts. The lock and
 * unlock sprites change IsLock directly on the document's list entries. They then redraw only the
 * cost and tips, so the document and this panel share that list as their state. The reforge button
 * is throttled and refused while any cost is short; otherwise it sends the request through the
 * document.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    public class XEquipReforgeHandler : DlgHandlerBase
    {
        IXUIButton m_closedBtn = null;
        IXUIButton m_helpBtn = null;
        IXUIButton m_reforgeBtn = null;
        IXUILabel m_tips1Lab = null;
        IXUILabel m_tips2Lab = null;
        GameObject m_equipItemGo = null;
        IXUILabel m_needGoldLab = null;
        GameObject m_btnRedDot = null;
        List<GameObject> m_itemGoList = null;
        IXUISprite m_goldIcon = null;
        IXUIScrollView m_scroll = null;
        XEquipReforgeDoc m_doc = null;
        /// <summary>
        /// Pool that clones attribute rows from the AttrTpl template; FillAttrList returns every
        /// row to it before each redraw.
        /// </summary>
        XUIPool m_attrTplPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        /// <summary>
        /// Table id of the first cost item found short in the last FillBottom, used for the lack
        /// tip.
        /// </summary>
        int m_lackedItemId = 0;
        /// <summary>
        /// Cooldown in seconds between accepted reforge clicks, checked by SetButtonCool.
        /// </summary>
        private float m_delayTime = 0.5f;
        bool m_isLackItem = false;
        /// <summary>
        /// Time.realtimeSinceStartup of the last reforge click that got through the cooldown.
        /// </summary>
        float m_fLastClickBtnTime = 0f;

        protected override string FileName
        {
            get
            {
                return "ItemNew/EquipReforgeHandler";
            }
        }

        protected override void Init()
        {
            base.Init();
            m_doc = XEquipReforgeDoc.Doc;
            m_closedBtn = PanelObject.transform.Find("Close").GetComponent("XUIButton") as IXUIButton;
            m_helpBtn = PanelObject.transform.Find("Help").GetComponent("XUIButton") as IXUIButton;
            Transform tmp = PanelObject.transform.Find("AttrParent/AttrTpl");
            m_attrTplPool.SetupPool(tmp.parent.gameObject, tmp.gameObject, 3, false);

            tmp = PanelObject.transform.Find("Top");
            m_equipItemGo = tmp.Find("SmeltItem").gameObject;
            m_tips1Lab = tmp.Find("Tips1").GetComponent("XUILabel") as IXUILabel;
            m_tips2Lab = tmp.Find("Tips2").GetComponent("XUILabel") as IXUILabel;
            m_scroll = PanelObject.transform.Find("AttrParent").GetComponent<IXUIScrollView>();

            tmp = PanelObject.transform.Find("Bottom");
            m_reforgeBtn = tmp.Find("ReforgeBtn").GetComponent("XUIButton") as IXUIButton;
            m_needGoldLab = tmp.Find("NeedGoldLab").GetComponent("XUILabel") as IXUILabel;
            m_goldIcon = tmp.Find("NeedGoldLab/Icon").GetComponent<IXUISprite>();
            m_btnRedDot = (m_reforgeBtn as IXUIObject).gameObject.transform.Find("RedPoint").gameObject;
            // Cost slots are gathered once, in child order of Bottom/Items. FillBottom maps slot i
            // to cost row i+1, so the order of the children matters.
            if (m_itemGoList == null)
            {
                tmp = tmp.Find("Items");
                m_itemGoList = new List<GameObject>();
                for (int i = 0; i < tmp.childCount; i++)
                {
                    m_itemGoList.Add(tmp.GetChild(i).gameObject);
                }
            }

            // Registers this handler on the document so the document can reach the open panel.
            m_doc.Handler = this;
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            m_closedBtn.RegisterClickEventHandler(OnCloseClicked);
            m_helpBtn.RegisterClickEventHandler(OnHelpClicked);
            m_reforgeBtn.RegisterClickEventHandler(OnClickReforge);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // The replace dialog is unloaded when this panel shows, so the two are not loaded
            // together.
            if(XEquipReforgeReplaceDlg.singleton.IsLoaded())
            {
                XEquipReforgeReplaceDlg.singleton.UnLoad(false);
            }
            RefreshData();
        }

        protected override void OnHide()
        {
            base.OnHide();
            // On hide the item system's pop handler is hidden, and the equip list's selection and
            // click routing are cleared, so list clicks stop reaching OnEquipClicked.
            ItemSystemDlg.singleton.OnPopHandlerSetVisible(false, null);
            ItemSystemDlg.singleton.StackRefresh();
            // 清除物品的选中状态
            if(ItemSystemDlg.singleton._equipHandler != null)
            {
                ItemSystemDlg.singleton._equipHandler.SelectEquip(0);
                ItemSystemDlg.singleton._equipHandler.RegisterItemClickEvents(null);
            }
        }

        public override void OnUnload()
        {
            base.OnUnload();
        }

        public override void RefreshData()
        {
            base.RefreshData();
            XItem item = XBagDocument.BagDoc.GetItemByUID(m_doc.SelectUid);
            // Equip list clicks are routed to OnEquipClicked only when the selected item exists,
            // is an equip, and the equip handler is visible.
            if (item != null && ItemSystemDlg.singleton._equipHandler != null && ItemSystemDlg.singleton._equipHandler.IsVisible() && item.Type == ItemType.EQUIP)
            {
                ItemSystemDlg.singleton._equipHandler.RegisterItemClickEvents(OnEquipClicked);
            }
            FillContent();
        }

        public override void StackRefresh()
        {
            // Data is refreshed before the base stack refresh runs.
            RefreshData();
            base.StackRefresh();
        }

        /// <summary>
        /// Redraws the panel without re-registering the equip list's click routing.
        /// </summary>
        public void Refresh()
        {
            FillContent();
        }

        private void FillContent()
        {
            FillTop();
            FillAttrList();
            FillBottom();
        }

        private void FillTop()
        {
            XItem item = XBagDocument.BagDoc.GetItemByUID(m_doc.SelectUid);
            // A missing uid only logs and skips the top part. FillContent still draws the
            // attribute list and the cost.
            if (item == null)
            {
                XSingleton<XDebug>.singleton.AddErrorLog("not find uid : ", m_doc.SelectUid.ToString());
                return;
            }

            XSingleton<XItemDrawerMgr>.singleton.DrawItem(m_equipItemGo, item);
            IXUISprite icon = m_equipItemGo.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
            // The icon carries the uid so OnSelectedItemClicked can find the item for its tooltip.
            icon.ID = m_doc.SelectUid;
            icon.RegisterSpriteClickEventHandler(OnSelectedItemClicked);

            m_tips1Lab.SetText(XSingleton<XStringTable>.singleton.GetString("EquipReforgeTips1"));
            FillTips();
        }

        private void FillTips()
        {
            int maxValue;
            int lockValue;
            // Both numbers come from the document and fill the two slots of the EquipReforgeTips2
            // format.
            m_doc.GetTheSameAttrInfo(out maxValue, out lockValue);
            m_tips2Lab.SetText(string.Format(XSingleton<XStringTable>.singleton.GetString("EquipReforgeTips2"), maxValue, lockValue));
        }

        private void FillAttrList()
        {
            // With an empty list the panel is left with no rows, and the scroll position is not
            // reset.
            m_attrTplPool.ReturnAll(false);
            if (m_doc.ReforgeDataList.Count == 0)
                return;

            GameObject tmp = null;
            for (int i = 0; i < m_doc.ReforgeDataList.Count; i++)
            {
                tmp = m_attrTplPool.FetchGameObject(false);
                // Rows stack downward by the template height. For example, with TplHeight 60 the
                // third row (i = 2) sits at y = -120.
                tmp.transform.localPosition = new Vector3(0f, -m_attrTplPool.TplHeight * i, 0f);
                FillAttrItem(tmp, m_doc.ReforgeDataList[i], i);
            }

            m_scroll.ResetPosition();
        }

        private void FillAttrItem(GameObject go, EquipReforgeData attr, int index)
        {
            if (attr == null)
                return;

            IXUILabel label = go.transform.Find("Name").GetComponent("XUILabel") as IXUILabel;
            string content = string.Format("{0}", XAttributeCommon.GetAttrStr((int)attr.AttrId));
            label.SetText(content);
            // The bonus is shown only when AddPercent is non-zero. For example, value 120 with
            // AddPercent 5 shows "120" in the row's color, then "+5%" in the color the document
            // gives for AddQuality.
            if (attr.AddPercent != 0f)
            {
                content = string.Format("[{0}]{1}[-] [{2}]+{3}%[-]", attr.Color, attr.AttrValue, m_doc.GetAttrColor(attr.AddQuality), attr.AddPercent);
            }
            else
            {
                content = string.Format("[{0}]{1}[-]", attr.Color, attr.AttrValue);
            }
            label = go.transform.Find("Value").GetComponent("XUILabel") as IXUILabel;
            label.SetText(content);
            content = string.Format("{0}/{1}", attr.AttrValue, attr.MaxValue);
            label = go.transform.Find("MaxValue").GetComponent("XUILabel") as IXUILabel;
            label.SetText(content);

            IXUIProgress p = go.transform.Find("Progress").GetComponent<IXUIProgress>();
            // Fill ratio of value to cap. For example, 120 of 200 gives 0.6.
            p.value = (float)attr.AttrValue / (float)attr.MaxValue;

            IXUISprite lockSp = go.transform.Find("Lock/Lock").GetComponent<IXUISprite>();
            // The row index is stored in the sprite ID so the lock handlers can find the matching
            // ReforgeDataList entry.
            lockSp.ID = (ulong)index;
            lockSp.RegisterSpriteClickEventHandler(OnClickLock);
            // Only one of the Lock and UnLock sprites is visible, chosen by IsLock.
            lockSp.SetVisible(attr.IsLock);

            IXUISprite unLockSp = go.transform.Find("Lock/UnLock").GetComponent<IXUISprite>();
            unLockSp.ID = (ulong)index;
            unLockSp.RegisterSpriteClickEventHandler(OnClickUnLock);
            unLockSp.SetVisible(attr.IsLock == false);
        }

        private void FillBottom()
        {
            // The lack state is rebuilt on every call, so a lock change or a bag change can clear
            // it.
            m_isLackItem = false;
            SeqListRef<uint> seqNeedItems = m_doc.GetNeedItem();
            // Cost row 0 is the currency shown in the label. For example, needing 5000 while
            // holding 3000 marks the panel as lacking, with row 0's item id.
            ulong needGold = XBagDocument.BagDoc.GetItemCount((int)seqNeedItems[0, 0]);
            if (seqNeedItems[0, 1] > needGold)
            {
                m_isLackItem = true;
                m_lackedItemId = (int)seqNeedItems[0, 0];
            }
            ItemList.RowData rData = XBagDocument.GetItemConf((int)seqNeedItems[0, 0]);
            if (rData != null)
                m_goldIcon.SetSprite(rData.ItemIcon1[0], rData.ItemAtlas1[0]);
            else
                m_goldIcon.SetSprite(string.Empty);
            m_needGoldLab.SetText(seqNeedItems[0, 1].ToString());

            // Slot i shows cost row i+1. With three cost rows and four slots, slots 0 and 1 show
            // items and slots 2 and 3 are drawn empty.
            for (int i = 0; i < m_itemGoList.Count; i++)
            {
                int index = i + 1;
                GameObject go = m_itemGoList[i];
                if (go == null)
                    continue;

                if (index >= seqNeedItems.Count)
                {
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(go);
                    continue;
                }
                int id = (int)seqNeedItems[index, 0];
                uint needCount = seqNeedItems[index, 1];
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(go, id, (int)needCount);

                needGold = XBagDocument.BagDoc.GetItemCount(id);
                bool enough = needGold >= needCount;
                if (enough == false)
                {
                    // Only the first shortfall is kept, checking the currency first and then the
                    // earliest slot, so the lack tip names that item.
                    if(m_isLackItem == false)
                    {
                        m_lackedItemId = (int)seqNeedItems[index, 0];
                    }
                    m_isLackItem = true;
                }

                IXUILabel count = go.transform.Find("Num").GetComponent("XUILabel") as IXUILabel;
                (count as IXUIObject).gameObject.SetActive(true);
                // The enough and not-enough formats both take the held count and the needed count.
                if (enough)
                    count.SetText(string.Format(XStringDefineProxy.GetString("COMMON_COUNT_TOTAL_ENOUGH_FMT"), needGold, seqNeedItems[index, 1]));
                else
                    count.SetText(string.Format(XStringDefineProxy.GetString("COMMON_COUNT_TOTAL_NOTENOUGH_FMT"), needGold, seqNeedItems[index, 1]));

                IXUISprite iSp = go.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                iSp.ID = (ulong)seqNeedItems[index, 0];
                // An item that is enough opens the common item tooltip. An item that is short
                // opens its ways to obtain it through OnGetItemAccess.
                if (enough)
                    iSp.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
                else
                    iSp.RegisterSpriteClickEventHandler(OnGetItemAccess);
            }
        }

        bool OnCloseClicked(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        #region Bottom
        bool OnClickReforge(IXUIButton btn)
        {
            // Clicks inside the cooldown are swallowed before the lack check, so they give no tip
            // and send no request.
            if (SetButtonCool(m_delayTime))
            {
                return true;
            }

            // A lacking cost shows a tip for the first short item and sends no request.
            if (m_isLackItem)
            {
                XSingleton<UiUtility>.singleton.LackItemTips(m_lackedItemId);
                return true;
            }

            m_doc.ReqEquipReforge(m_doc.SelectUid, EquipReforgeReqType.Reforge);
            return true;
        }

        void OnGetItemAccess(IXUISprite iSp)
        {
            // The ID holds the item table id that FillBottom set on this icon.
            int tableId = (int)iSp.ID;
            XSingleton<UiUtility>.singleton.ShowItemAccess(tableId, null);
        }
        #endregion

        void OnSelectedItemClicked(IXUISprite iSp)
        {
            ulong uid = iSp.ID;
            XSingleton<UiUtility>.singleton.ShowTooltipDialog(XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemByUID(uid), null, iSp);
        }

        /// <summary>
        /// Clicking the visible Lock sprite unlocks the row.
        /// </summary>
        void OnClickLock(IXUISprite spr)
        {
            int index = (int)spr.ID;
            if (index < m_doc.ReforgeDataList.Count)
            {
                // The sprites are toggled in place rather than redrawing the whole list. The cost
                // and tips are then redrawn, since both are read again from the document after the
                // change.
                m_doc.ReforgeDataList[index].IsLock = false;
                spr.transform.parent.Find("UnLock").gameObject.SetActive(true);
                spr.SetVisible(false);

                FillBottom();
                FillTips();
            }
        }

        void OnClickUnLock(IXUISprite spr)
        {
            // Locking is capped at CanMaxLockNum. With 2 rows locked and a cap of 2, 2 + 1 > 2
            // shows the tip and nothing changes.
            int num = m_doc.GetLockSlotsCount();
            int maxNum = m_doc.CanMaxLockNum;
            if (num + 1 > maxNum)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XStringDefineProxy.GetString("EquipReforgeMaxCanLockedTips"), maxNum),"fece00");
                return;
            }

            int index = (int)spr.ID;
            if (index < m_doc.ReforgeDataList.Count)
            {
                // Unlike the unlock path, the cap check runs before the index check.
                m_doc.ReforgeDataList[index].IsLock = true;
                spr.transform.parent.Find("Lock").gameObject.SetActive(true);
                spr.SetVisible(false);

                FillBottom();
                FillTips();
            }
        }

        void OnEquipClicked(IXUISprite iSp)
        {
            // Selection is passed to the document; the panel itself is not redrawn here.
            m_doc.SelectEquip(iSp.ID);
        }

        bool OnHelpClicked(IXUIButton button)
        {
            // 点击帮助，显示界面说明文字
            XCommonHelpTipView.singleton.ShowHelp(XSysDefine.XSys_Equip_Reforge);
            return true;
        }

        /// <summary>
        /// Returns true while still cooling down. The timestamp is updated only on a click that
        /// gets through. For example, with the last click at 10.0, a click at 10.3 is refused (0.3
        /// &lt; 0.5), and a click at 10.6 is accepted and recorded.
        /// </summary>
        private bool SetButtonCool(float time)
        {
            if (Time.realtimeSinceStartup - m_fLastClickBtnTime < time)
            {
                return true;
            }
            m_fLastClickBtnTime = Time.realtimeSinceStartup;
            return false;
        }
    }
}
