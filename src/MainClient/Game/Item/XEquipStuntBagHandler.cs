/*
 * Lists stunt stone items in a scrolling wrap list and lets the player pick one for the stunt doc.
 * On each show FillContent takes a fresh list from the doc's GetShowEquipStuntStoneList, shows
 * either the tips label or the list, and sets the list's cell count. The wrap content then calls
 * WrapItemListUpdated for each cell with an index into that list, and the cell draws the item and
 * wires its two click targets. Picking a cell stores the item's itemID in the doc, hides the panel
 * and calls RefreshStuntHandler; closing does the same without changing the selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UILib;
using XUtliPoolLib;

using XMainClient.UI;

namespace XMainClient
{
    class XEquipStuntBagHandler : DlgHandlerBase
    {
        protected override string FileName { get { return "ItemNew/StuntListPanel"; } }

        #region ExtraUIBind
        /// <summary>
        /// Replaced as a whole by FillContent; WrapItemListUpdated indexes into it, so it must be
        /// set before SetContentCount asks for cells.
        /// </summary>
        private List<XItem> m_itemList = new List<XItem>();

        private IXUISprite m_closedSpr;
        private IXUILabel m_tipsLab;

        private IXUIWrapContent m_warpContent;
        private IXUIScrollView m_scrollView;

        private XEquipStuntDoc m_doc;
        #endregion

        protected override void Init()
        {
            base.Init();

            m_closedSpr = PanelObject.transform.Find("Close").GetComponent<IXUISprite>();
            m_tipsLab = PanelObject.transform.Find("Tips").GetComponent<IXUILabel>();
            m_warpContent = PanelObject.transform.Find("BagPanel/WrapContent").GetComponent<IXUIWrapContent>();
            // Registered once here; every cell redraw goes through this handler.
            m_warpContent.RegisterItemUpdateEventHandler(WrapItemListUpdated);
            m_scrollView = PanelObject.transform.Find("BagPanel").GetComponent<IXUIScrollView>();
            m_tipsLab.SetText(XSingleton<XStringTable>.singleton.GetString("EquipStuntNoStuntStone"));
            m_doc = XEquipStuntDoc.Doc;
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();

            m_closedSpr.RegisterSpriteClickEventHandler(OnClickClosed);
        }

        protected override void OnShow()
        {
            base.OnShow();

            FillContent();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        public override void OnUnload()
        {
            base.OnUnload();
        }

        public override void RefreshData()
        {
            base.RefreshData();
        }

        public override void StackRefresh()
        {
            base.StackRefresh();
        }

        private void FillContent()
        {
            m_itemList = m_doc.GetShowEquipStuntStoneList();
            // An empty list hides the wrap content and shows the no-stone tip instead.
            if (m_itemList.Count == 0)
            {
                m_tipsLab.SetVisible(true);
                m_warpContent.SetVisible(false);
            }
            else
            {
                m_tipsLab.SetVisible(false);
                m_warpContent.SetVisible(true);
                // This count bounds the indices the wrap content passes to WrapItemListUpdated.
                m_warpContent.SetContentCount(m_itemList.Count, false);

                m_scrollView.ResetPosition();
            }
        }

        private void WrapItemListUpdated(Transform t, int index)
        {
            // Skips indices past the end of the current list.
            if (index >= m_itemList.Count)
                return;
            XItem item = m_itemList[index];
            GameObject itemGo = t.Find("ItemTpl").gameObject;
            XSingleton<XItemDrawerMgr>.singleton.DrawItem(itemGo, item);
            IXUISprite shapeSpr = t.Find("ItemTpl/Icon").GetComponent<IXUISprite>();
            // The icon and the background carry different keys: the icon keeps the item uid for
            // the tooltip, the background keeps the itemID for selection.
            shapeSpr.ID = item.uid;
            shapeSpr.RegisterSpriteClickEventHandler(OnSelectedItemClicked);
            IXUISprite selectedSpr = t.Find("Bg").GetComponent<IXUISprite>();
            // itemID is widened to ulong here and cast back to int in OnClickSelect.
            selectedSpr.ID = (ulong)item.itemID;
            selectedSpr.RegisterSpriteClickEventHandler(OnClickSelect);
        }

        private void OnClickClosed(IXUISprite spr)
        {
            SetVisible(false);
            m_doc.RefreshStuntHandler();
        }

        private void OnSelectedItemClicked(IXUISprite iSp)
        {
            ulong itemUid = iSp.ID;
            XSingleton<UiUtility>.singleton.ShowTooltipDialog(XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemByUID(itemUid), null, iSp, false, 0u, false);
        }

        private void OnClickSelect(IXUISprite spr)
        {
            // The selection is stored as the item's itemID, not its uid, so any stone with the
            // same itemID counts as the same choice.
            m_doc.SelectItemId = (int)spr.ID;
            SetVisible(false);
            m_doc.RefreshStuntHandler();
        }
    }
}
