/*
 * Wraps one InheritgradingTable row and decides whether it earns a red-point flag. UpdateRedPoint
 * requires, in order: the level inside the row's NeedLevel range, enough of each CostItem in the
 * bag, a known target item, and for equipment or artifact targets a matching equipped item checked
 * by JudgeEquipCondition or JudgeArtifactCondition. Any failed step leaves the flag false.
 */
using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
    public class EquipInheritTuple
    {
        public InheritgradingTable.RowData Row
        {
            get { return m_row; }
        }
        public bool RedPoint
        {
            get { return m_redPoint; }
        }
        
        private InheritgradingTable.RowData m_row;
        private bool m_redPoint;

        public EquipInheritTuple(InheritgradingTable.RowData row)
        {
            m_row = row;
        }

        /// <summary>
        /// Inclusive range: with NeedLevel [30, 39], levels 30 and 39 fit while 29 and 40 do not.
        /// Indices 0 and 1 are read, so the row must carry at least two values.
        /// </summary>
        public bool LevelIsFit(uint level)
        {
            if (m_row.NeedLevel[0] <= level && m_row.NeedLevel[1] >= level)
            {
                return true;
            }

            return false;
        }

        public void UpdateRedPoint(uint curLevel)
        {
            // Cleared first so a failed check never leaves the previous result in place.
            m_redPoint = false;

            if (LevelIsFit(curLevel) == false)
            {
                return;
            }
            
            // Set to true as soon as one cost entry is short: column 0 holds the item id and
            // column 1 the needed count.
            bool isItemEnough = false;
            for (int i = 0; i < m_row.CostItem.Count; i++)
            {
                if (XBagDocument.BagDoc.GetItemCount((int)m_row.CostItem[i, 0]) < m_row.CostItem[i, 1])
                {
                    isItemEnough = true;
                    break;
                }
            }

            if (isItemEnough == true)
            {
                return;
            }

            isItemEnough = false;
            ItemList.RowData itemRow = XBagDocument.GetItemConf((int)m_row.TargetItemID);
            if (itemRow == null)
            {
                return;
            }

            // Only EQUIP and ARTIFACT targets can pass; any other item type keeps the flag false.
            switch ((ItemType)itemRow.ItemType)
            {
                case ItemType.EQUIP:
                    isItemEnough = JudgeEquipCondition(m_row);
                    break;
                case ItemType.ARTIFACT:
                    isItemEnough = JudgeArtifactCondition(m_row);
                    break;
            }
            if (isItemEnough == false)
            {
                return;
            }

            m_redPoint = true;
        }
        
        /// <summary>
        /// Looks up the equipment config of CostItemId to find its slot, then requires that slot to
        /// hold exactly that item id with at least NeedRandomAttrCount random attributes.
        /// </summary>
        private bool JudgeEquipCondition(InheritgradingTable.RowData row)
        {
            EquipList.RowData equipRow = XBagDocument.GetEquipConf((int)row.CostItemId);
            if (equipRow == null)
            {
                return false;
            }

            XItem equip = XBagDocument.BagDoc.EquipBag[equipRow.EquipPos];
            if (equip == null)
            {
                return false;
            }

            if (equip.itemID != row.CostItemId)
            {
                return false;
            }

            if (row.NeedRandomAttrCount > (equip as XEquipItem).authenticInfo.RandAttr.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same slot check as for equipment, made against the artifact bag at the configured
        /// ArtifactPos, with no attribute count.
        /// </summary>
        private bool JudgeArtifactCondition(InheritgradingTable.RowData row)
        {
            ArtifactListTable.RowData artifactRow = ArtifactDocument.GetArtifactListRowData(row.CostItemId);
            if (artifactRow == null)
            {
                return false;
            }

            XItem artifact = XBagDocument.BagDoc.ArtifactBag[(int)artifactRow.ArtifactPos];
            if (artifact == null)
            {
                return false;
            }

            if (artifact.itemID != row.CostItemId)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Searches the body bag slots first and then the general bag, returning the first item
        /// with the id, or null.
        /// </summary>
        private XItem GetItem(uint itemId, XBodyBag bag)
        {
            for (int i = 0; i < bag.Length; i++)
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
    }
}
