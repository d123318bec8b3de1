/*
 * Shows one row of an inheritance list and sends the inheritance request. SetData takes a tuple
 * holding an InheritgradingTable row and picks the equip or artifact setup from the target item's
 * ItemType. That setup draws the source item and the target item and records the source uid.
 * SetCommonData then fills the labels, the extra material slots and the currency cost. Each check
 * may write m_errorType, and a later check overwrites an earlier one. OnCreateBtn reads that
 * state: a blocking error shows a tip, Own asks for confirmation, and otherwise it calls ReqInhrit
 * with m_costEquipUid and the row's InheritType.
 */
using System.Collections.Generic;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient.EquipInherit
{
    class EquipInheritItem
    {
        Transform m_parent;
        IXUILabel m_levelLab;
        IXUILabel m_profLab;
        IXUILabel m_nameLab;
        IXUILabel m_currencyLab;
        IXUISprite m_currencySpr;
        IXUIButton m_creatBtn;
        GameObject m_redpointGo;
        GameObject m_ownGo;
        GameObject m_beforeItemGo;
        GameObject m_afterItemGo;
        /// <summary>
        /// Two material slots, showing CostItem rows 1 and 2; row 0 is the currency shown on the
        /// create button.
        /// </summary>
        GameObject[] m_needItemGo=new GameObject[2];
        InheritgradingTable.RowData m_row;
        /// <summary>
        /// Uid of the matching source item found in its bag slot, or 0 when none matched; it is
        /// sent with the request as is.
        /// </summary>
        ulong m_costEquipUid;
        uint m_lessItemID;
        uint m_currencyItemId;
        /// <summary>
        /// Only the last value written survives, so the order of checks in SetData decides which
        /// error the create button reports.
        /// </summary>
        ErrorType m_errorType;

        public EquipInheritItem(Transform t)
        {
            m_parent = t;
            m_levelLab = t.Find("Level").GetComponent<IXUILabel>();
            m_profLab = t.Find("Prof").GetComponent<IXUILabel>();
            m_nameLab = t.Find("Name").GetComponent<IXUILabel>();
            m_creatBtn = t.Find("Create").GetComponent<IXUIButton>();
            m_currencyLab = t.Find("Create/V").GetComponent<IXUILabel>();
            m_currencySpr = t.Find("Create/Icon").GetComponent<IXUISprite>();
            m_redpointGo = t.Find("Create/RedPoint").gameObject;
            m_ownGo = t.Find("Item2/Yyy").gameObject;
            m_beforeItemGo = t.Find("Item").gameObject;
            m_afterItemGo = t.Find("Item2").gameObject;
            m_needItemGo[0] = t.Find("Item3").gameObject;
            m_needItemGo[1] = t.Find("Item4").gameObject;
          
        }

        /// <summary>
        /// The error state and the uid are reset here, but the two stored item ids are not; each is
        /// only read when its error is set, and setting that error also sets the id. A null tuple
        /// or row, or a target with no item config, returns early and leaves the previous display
        /// and red point unchanged.
        /// </summary>
        public void SetData(EquipInheritTuple tuple)
        {
            if (tuple == null || tuple.Row == null)
            {
                return;
            }
            m_row = tuple.Row;
            m_errorType = ErrorType.None;
            m_costEquipUid = 0;
  
            ItemList.RowData item = XBagDocument.GetItemConf((int)m_row.TargetItemID);
            if (item == null)
            {
                return;
            
            }
            
            // Other item types skip the source and target drawing but still get the common data
            // and checks.
            switch ((ItemType)item.ItemType)
            {
                case ItemType.EQUIP:
                    SetEquipData(m_row);
                    break;
                case ItemType.ARTIFACT:
                    SetArtifactData(m_row);
                    break;
                default:
                    break;
            }
            SetCommonData(m_row);
            m_redpointGo.SetActive(tuple.RedPoint);
        }

        /// <summary>
        /// The source counts as present only when the equip bag slot at the cost item's EquipPos
        /// holds an equip with the same itemID. Each sprite ID holds either an item uid or a config
        /// item id, and OnShowItemTips accepts both.
        /// </summary>
        void SetEquipData(InheritgradingTable.RowData row)
        {
            EquipList.RowData conf = XBagDocument.GetEquipConf((int)row.CostItemId);
            XItem oldItem;
            IXUISprite sprite = m_beforeItemGo.transform.Find("Icon").GetComponent<IXUISprite>();
            sprite.RegisterSpriteClickEventHandler(OnShowItemTips);
            // The mask stays on unless the equipped source has enough random attributes.
            XItemDrawerMgr.Param.bShowMask = true;
            if (conf != null)
            {
                oldItem = XBagDocument.BagDoc.EquipBag[conf.EquipPos];
                if (oldItem != null && oldItem.Type == ItemType.EQUIP && oldItem.itemID == row.CostItemId)
                {
                    // For example, NeedRandomAttrCount 3 with only 2 random attributes gives
                    // EquipRandomAttrNotEnough, but the item is still drawn and its uid is still
                    // stored as the cost uid.
                    if (((oldItem as XEquipItem).authenticInfo.RandAttr.Count) >= row.NeedRandomAttrCount)
                    {
                        XItemDrawerMgr.Param.bShowMask = false;
                    }
                    else
                    {
                        m_errorType = ErrorType.EquipRandomAttrNotEnough;
                    }
                    XSingleton<XItemDrawerMgr>.singleton.DrawItem(m_beforeItemGo, oldItem);
                    sprite.ID = oldItem.uid;
                    m_costEquipUid = oldItem.uid;
                }
                else
                {
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(m_beforeItemGo, (int)row.CostItemId, 0, false);
                    sprite.ID = row.CostItemId;
                    m_errorType = ErrorType.NoEquip;
                }
            }
            else
            {
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(m_beforeItemGo, (int)row.CostItemId, 0, false);
                sprite.ID = row.CostItemId;
                m_errorType = ErrorType.NoEquip;
            }
            
            // Looks for an owned copy of the target: first in the equip bag slots, then through
            // the bag document.
            oldItem = GetItem(row.TargetItemID, XBagDocument.BagDoc.EquipBag);
            sprite = m_afterItemGo.transform.Find("Icon").GetComponent<IXUISprite>();
            sprite.RegisterSpriteClickEventHandler(OnShowItemTips);
            if (oldItem == null)
            {
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(m_afterItemGo, (int)row.TargetItemID, 0, false);
                sprite.ID = row.TargetItemID;
                m_ownGo.SetActive(false);
            }
            else
            {
                XSingleton<XItemDrawerMgr>.singleton.DrawItem(m_afterItemGo, oldItem);
                sprite.ID = oldItem.uid;
                // Own is set only when the source check passed, so a missing or weak source takes
                // precedence; SetCommonData may still overwrite it.
                if (m_errorType == ErrorType.None)
                {
                    m_errorType = ErrorType.Own;
                }
                m_ownGo.SetActive(true);
            }
        }

        /// <summary>
        /// Same flow for artifacts, using the artifact bag slot at ArtifactPos, with no random
        /// attribute check.
        /// </summary>
        void SetArtifactData(InheritgradingTable.RowData row)
        {
            IXUISprite sprite = m_beforeItemGo.transform.Find("Icon").GetComponent<IXUISprite>();
            sprite.RegisterSpriteClickEventHandler(OnShowItemTips);
            XItemDrawerMgr.Param.bShowMask = true;
            XItem artifactItem;
            ArtifactListTable.RowData conf = ArtifactDocument.GetArtifactListRowData(row.CostItemId);
            if (conf != null)
            {
                artifactItem = XBagDocument.BagDoc.ArtifactBag[(int)conf.ArtifactPos];
                if (artifactItem != null && artifactItem.Type == ItemType.ARTIFACT && artifactItem.itemID == row.CostItemId)
                {
                    XItemDrawerMgr.Param.bShowMask = false;
                    XSingleton<XItemDrawerMgr>.singleton.DrawItem(m_beforeItemGo, artifactItem);
                    sprite.ID = artifactItem.uid;
                    m_costEquipUid = artifactItem.uid;
                }
                else
                {
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(m_beforeItemGo, (int)row.CostItemId, 0, false);
                    sprite.ID = row.CostItemId;
                    m_errorType = ErrorType.NoArtifact;
                }
            }
            else
            {
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(m_beforeItemGo, (int)row.CostItemId, 0, false);
                sprite.ID = row.CostItemId;
                m_errorType = ErrorType.NoArtifact;
            }

            artifactItem = GetItem(row.TargetItemID, XBagDocument.BagDoc.ArtifactBag);
            sprite = m_afterItemGo.transform.Find("Icon").GetComponent<IXUISprite>();
            sprite.RegisterSpriteClickEventHandler(OnShowItemTips);
            if (artifactItem == null)
            {
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(m_afterItemGo, (int)row.TargetItemID, 0, false);
                sprite.ID = row.TargetItemID;
                m_ownGo.SetActive(false);
            }
            else
            {
                XSingleton<XItemDrawerMgr>.singleton.DrawItem(m_afterItemGo, artifactItem);
                sprite.ID = artifactItem.uid;
                if (m_errorType == ErrorType.None)
                {
                    m_errorType = ErrorType.Own;
                }
                m_ownGo.SetActive(true);
            }
        }

        void SetCommonData(InheritgradingTable.RowData row)
        {
            ItemList.RowData conf = XBagDocument.GetItemConf((int)row.TargetItemID);
            if (conf != null)
            {
                m_nameLab.SetText(conf.ItemName[0]);
                m_levelLab.SetText(conf.ReqLevel.ToString());
                m_profLab.SetText(XSingleton<XProfessionSkillMgr>.singleton.GetProfName(conf.Profession));
                // The profession check is skipped when there is no player data or when the item's
                // Profession is 0.
                if (XSingleton<XAttributeMgr>.singleton.XPlayerData != null && conf.Profession != 0 && XSingleton<XAttributeMgr>.singleton.XPlayerData.BasicTypeID != conf.Profession)
                {
                    m_errorType = ErrorType.ProfNotFit;
                }
            }
            uint itemId;
            uint count;
            ulong haveCount;
            // Slot i shows CostItem row i+1. For example, with CostItem.Count 2, slot 0 shows row
            // 1 and slot 1 is hidden.
            for (int i = 0;i<m_needItemGo.Length;++i)
            {
                if (row.CostItem.Count > i + 1)
                {
                    m_needItemGo[i].SetActive(true);
                    itemId = row.CostItem[i + 1, 0];
                    count = row.CostItem[i + 1, 1];
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(m_needItemGo[i], (int)itemId, 0, false);

                    IXUILabel lable = m_needItemGo[i].transform.Find("FCount").GetComponent<IXUILabel>();
                    haveCount = XBagDocument.BagDoc.GetItemCount((int)itemId);
                    // For example, holding 3 of a needed 5 gives a red "3/5" and MateialLess with
                    // that item id. If both slots fall short, the second slot's id is the one
                    // kept.
                    if (haveCount >= count)
                    {
                        lable.SetText(string.Format("[00ff00]{0}[-]/{1}", haveCount, count));
                    }
                    else
                    {
                        lable.SetText(string.Format("[ff0000]{0}[-]/{1}", haveCount, count));
                        m_errorType = ErrorType.MateialLess;
                        m_lessItemID = itemId;
                    }

                    IXUISprite sprite = m_needItemGo[i].transform.Find("Icon").GetComponent<IXUISprite>();
                    sprite.ID = itemId;
                    sprite.RegisterSpriteClickEventHandler(OnShowItemTips);
                }
                else
                {
                    // Drawing with a null row clears the slot before it is hidden.
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(m_needItemGo[i], (ItemList.RowData)null, 0, false);
                    m_needItemGo[i].SetActive(false);
                }
            }

            // Row 0 is read without a Count check; its icon and amount go on the create button,
            // and a shortfall sets GoldLess, which overwrites any earlier error.
            itemId = row.CostItem[0, 0];
            count = row.CostItem[0, 1];
            haveCount = XBagDocument.BagDoc.GetItemCount((int)itemId);
            conf = XBagDocument.GetItemConf((int)itemId);
            if (conf != null)
            {
                m_currencySpr.SetSprite(conf.ItemIcon1[0], conf.ItemAtlas1[0], false, false);
            }
            if (haveCount >= count)
            {
                m_currencyLab.SetText(string.Format("[00ff00]{0}[-]", count));
            }
            else
            {
                m_currencyLab.SetText(string.Format("[ff0000]{0}[-]", count));
                m_errorType = ErrorType.GoldLess;
                m_currencyItemId = itemId;

            }

            m_creatBtn.RegisterClickEventHandler(OnCreateBtn);
        }

        /// <summary>
        /// Returns the first bag slot whose itemID matches, else the first item found by the bag
        /// document for that id, else null.
        /// </summary>
        XItem GetItem(uint itemId,XBodyBag bag)
        {

            for (int i = 0; i < bag.Length; ++i)
            {
                if (bag[i] != null && bag[i].itemID == itemId)
                {
                    return bag[i];
                }
            }
            List<XItem> items;
            XBagDocument.BagDoc.GetItemByItemId((int)itemId, out items);
            if (items == null || items.Count == 0)
            {
                return null;
            }

            return items[0];
        }

        /// <summary>
        /// The ID is tried as a uid first; if no bag item has that uid, it is used as a config item
        /// id to build an XItem just for the access tip.
        /// </summary>
        void OnShowItemTips(IXUISprite spr)
        {
           ulong  uid=spr.ID;
        
            XItem item = XBagDocument.BagDoc.GetItemByUID(uid);
            if (item == null)
            {
                item = XBagDocument.MakeXItem((int)uid,false);
            }

            XSingleton<UiUtility>.singleton.ShowItemAccess(item.itemID, null, false);
        }

        /// <summary>
        /// Every blocking error shows its message and returns false without sending a request; None
        /// falls through to the request.
        /// </summary>
        bool OnCreateBtn(IXUIButton btn)
        {

            switch (m_errorType)
            {
                case ErrorType.ProfNotFit:
                    XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("EquipLevelUp_Profession_matchless"), "fece00");
                    return false;
                case ErrorType.GoldLess:
                    XSingleton<UiUtility>.singleton.LackItemTips((int)m_currencyItemId);
                    return false;
                case ErrorType.MateialLess:
                    XSingleton<UiUtility>.singleton.LackItemTips((int)m_lessItemID);
                    return false;
                case ErrorType.NoEquip:
                    string Name = string.Empty;
                    ItemList.RowData item = XBagDocument.GetItemConf((int)m_row.CostItemId);
                    if (item != null)
                    {
                        Name = item.ItemName[0];
                    }
                    XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XStringDefineProxy.GetString("EquipLevelUp_NoEquiped"), Name), "fece00");

                    return false;
                case ErrorType.NoArtifact:
                    string ArtifactName = string.Empty;
                    ItemList.RowData item2 = XBagDocument.GetItemConf((int)m_row.CostItemId);
                    if (item2 != null)
                    {
                        ArtifactName = item2.ItemName[0];
                    }
                    XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XStringDefineProxy.GetString("EquipInherit_NoArtifact"), ArtifactName), "fece00");
                    return false;
                case ErrorType.EquipRandomAttrNotEnough:
                    XSingleton<UiUtility>.singleton.ShowSystemTip(
                        string.Format(XSingleton<XStringTable>.singleton.GetString("EquipInheritNeedRandomAttr"), m_row.NeedRandomAttrCount)
                        , "fece00");
                    return false;
                // Owning the target does not block; the dialog's confirm button calls Create,
                // which sends the same request.
                case ErrorType.Own:
                    XSingleton<UiUtility>.singleton.ShowModalDialog(XSingleton<XStringTable>.singleton.GetString("EquipInheritHadOwn"), XStringDefineProxy.GetString("COMMON_OK"), XStringDefineProxy.GetString("COMMON_CANCEL"), Create);
                    return false;
                default:
                    break;
            }
            XEquipInheritDoc.Doc.ReqInhrit(m_costEquipUid, m_row.InheritType);
            return true;
           
        }

        /// <summary>
        /// Confirm handler for the Own dialog: sends the request with the uid and type stored at
        /// the last SetData, then closes the dialog.
        /// </summary>
        bool Create(IXUIButton btn)
        {
            XEquipInheritDoc.Doc.ReqInhrit(m_costEquipUid, m_row.InheritType);
            XSingleton<UiUtility>.singleton.CloseModalDlg();
            return true;
        }

    }
}
