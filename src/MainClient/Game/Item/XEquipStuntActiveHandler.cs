/*
 * Shows the stunt entries of the equipment the doc has selected, one pooled row per entry, marks
 * the active one, and asks the doc to activate a different entry when its row is clicked.
 * FillContent is the one rebuild path, run on show, on stack refresh and from RefreshUI. It first
 * returns all pooled rows, then looks the item up by the doc's SelectEquipUid and stops early
 * unless it is an equip. Each row keeps its entry index in its sprite ID, which the click handler
 * reads back and compares with the active index cached by the last fill. Close and OK both hide
 * the panel and call the doc's RefreshStuntHandler.
 */
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    class XEquipStuntActiveHandler : DlgHandlerBase
    {
        protected override string FileName { get { return "ItemNew/StuntActivationPanel"; } }

        #region ExtraUIBind
        private XEquipStuntDoc m_doc = null;

        private GameObject m_equipItemGo;
        private IXUISprite m_closedSpr;

        private IXUIButton m_okBtn;

        private IXUILabel m_emptyLab;
        private IXUILabel m_tipsLab;

        /// <summary>
        /// Copy of the equipment's ActiveIndex taken in FillContent, so a click on the row that is
        /// already active sends no request. It only changes when FillContent runs again.
        /// </summary>
        private int m_activeIndex;

        /// <summary>
        /// Built when the handler is constructed and never reassigned here, so Init can set it up
        /// right away.
        /// </summary>
        private XUIPool m_attrPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        #endregion

        protected override void Init()
        {
            base.Init();

            m_doc = XEquipStuntDoc.Doc;
            m_equipItemGo = PanelObject.transform.Find("EquipItem").gameObject;
            m_emptyLab = PanelObject.transform.Find("Empty").GetComponent<IXUILabel>();
            m_closedSpr = PanelObject.transform.Find("Close").GetComponent<IXUISprite>();
            m_okBtn = PanelObject.transform.Find("BtnOk").GetComponent<IXUIButton>();
            m_tipsLab = PanelObject.transform.Find("T").GetComponent<IXUILabel>();
            Transform attrTrans = PanelObject.transform.Find("BagPanel");
            // The Tpl child is the row template; FillContent places each fetched row relative to
            // the pool's TplPos and TplHeight.
            m_attrPool.SetupPool(attrTrans.gameObject, attrTrans.Find("Tpl").gameObject, 3, false);

            m_emptyLab.SetText(XSingleton<XStringTable>.singleton.GetString("EquipStuntActiveTips1"));
            m_tipsLab.SetText(XSingleton<XStringTable>.singleton.GetString("EquipStuntActiveTips3"));
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();

            m_closedSpr.RegisterSpriteClickEventHandler(OnClickClosed);

            m_okBtn.RegisterClickEventHandler(OnClickOk);
        }

        protected override void OnShow()
        {
            base.OnShow();

            FillContent();
        }

        protected override void OnHide()
        {
            base.OnHide();

            if(m_attrPool != null)
            {
                m_attrPool.ReturnAll(false);
            }
        }

        public override void OnUnload()
        {
            base.OnUnload();

            if(m_attrPool != null)
            {
                m_attrPool.ReturnAll(false);
            }
        }

        public override void RefreshData()
        {
            base.RefreshData();
        }

        public override void StackRefresh()
        {
            base.StackRefresh();

            FillContent();
        }

        public void RefreshUI()
        {
            FillContent();
        }

        private void FillContent()
        {
            // All rows go back to the pool before rebuilding, so repeated fills never stack old
            // rows under new ones.
            if(m_attrPool != null)
            {
                m_attrPool.ReturnAll(false);
            }
            XItem equipItem = XBagDocument.BagDoc.GetItemByUID(m_doc.SelectEquipUid);
            // On a missing uid or a non-equip item the rows stay empty, while the icon and empty
            // label keep whatever the previous fill set.
            if (equipItem == null || equipItem.Type != ItemType.EQUIP)
                return;
            XEquipItem equip = equipItem as XEquipItem;
            m_activeIndex = equip.stuntInfo.ActiveIndex;
            for(int i = 0; i < equip.stuntInfo.Tuples.Count; i++)
            {
                XEquipStuntTuple tuple = equip.stuntInfo.Tuples[i];
                GameObject tplGo = m_attrPool.FetchGameObject(false);
                tplGo.transform.localScale = Vector3.one;
                // Rows stack downward from the template position; with a TplHeight of 40, row 2
                // sits 80 units below TplPos.
                tplGo.transform.localPosition = new Vector3(0, -m_attrPool.TplHeight * i, 0) + m_attrPool.TplPos;
                IXUISprite infoTplSpr = tplGo.transform.Find("InfoTpl").GetComponent<IXUISprite>();
                infoTplSpr.RegisterSpriteClickEventHandler(OnClickCheckBox);
                // The row's index in Tuples is stored here so OnClickCheckBox can map the click
                // back to its entry.
                infoTplSpr.ID = (ulong)i;
                IXUILabel attrNameLab = tplGo.transform.Find("Attr").GetComponent<IXUILabel>();
                // The name comes from the buff table by id and level; an unknown buff shows a
                // blank name.
                XUtliPoolLib.BuffTable.RowData buffData = XSingleton<XBuffTemplateManager>.singleton.GetBuffData((int)tuple.BuffId, (int)tuple.BuffLevel);
                if( buffData != null )
                {
                    attrNameLab.SetText(buffData.BuffName);
                }
                else
                {
                    attrNameLab.SetText(string.Empty);
                }
                // Only the row equal to ActiveIndex shows its marker; if ActiveIndex lies outside
                // 0 to Count-1, no row is marked.
                bool isSelected = equip.stuntInfo.ActiveIndex == i ? true : false;
                tplGo.transform.Find("Sprite").gameObject.SetActive(isSelected);
            }
            XSingleton<XItemDrawerMgr>.singleton.DrawItem(m_equipItemGo, equipItem);
            IXUISprite equipIcon = m_equipItemGo.transform.Find("Icon").GetComponent<IXUISprite>();
            equipIcon.ID = equipItem.uid;
            equipIcon.RegisterSpriteClickEventHandler(OnSelectedItemClicked);
            // The empty hint shows only when the equipment has no stunt entries.
            m_emptyLab.SetVisible(equip.stuntInfo.Tuples.Count == 0 ? true : false);
        }

        private void OnClickClosed(IXUISprite spr)
        {
            SetVisible(false);
            m_doc.RefreshStuntHandler();
        }

        private bool OnClickOk(IXUIButton btn)
        {
            SetVisible(false);
            m_doc.RefreshStuntHandler();
            return true;
        }

        private void OnClickCheckBox(IXUISprite spr)
        {
            int activeIndex = (int)spr.ID;
            // A click on the row already active does nothing.
            if (activeIndex == m_activeIndex)
                return;
            XItem equipItem = XBagDocument.BagDoc.GetItemByUID(m_doc.SelectEquipUid);
            if (equipItem == null || equipItem.Type != ItemType.EQUIP)
                return;
            XEquipItem equip = equipItem as XEquipItem;
            // Bounds check, since the entries may have changed between the fill and the click.
            if(equip.stuntInfo.Tuples.Count > activeIndex)
            {
                // The request carries the entry's Type rather than its index; the row markers are
                // left as they are until FillContent runs again.
                m_doc.ReqEquipStunt(m_doc.SelectEquipUid, EquipStuntReqType.Active, equip.stuntInfo.Tuples[activeIndex].Type);
            }
        }

        private void OnSelectedItemClicked(IXUISprite iSp)
        {
            ulong itemUid = iSp.ID;
            // The icon's ID holds the item uid set in FillContent, used here to fetch the item for
            // the tooltip.
            XSingleton<UiUtility>.singleton.ShowTooltipDialog(XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemByUID(itemUid), null, iSp, false, 0u, false);
        }
    }
}
