/*
 * Manages the equipment stunt feature: it picks an equipment piece and a stunt stone, works out
 * which stones in the bag are worth offering for that piece, sends the stunt request, and applies
 * the server's reply to the open panel. Two static tables, EquipStunt and EquipStuntType, are
 * loaded through Execute and must be ready before any lookup runs. Bag items and stunt entries are
 * compared by mapping each (buffId, buffLevel) pair to a (type, index in that type's Priority
 * list) tuple. The filtered stone list is cached and rebuilt only when m_bagDataIsDirty is set,
 * which happens on equipment selection and after a random-stunt reply.
 */
using TALNEVEX;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    // 装备洗炼
    public class XEquipStuntDoc : XDocComponent
    {
        /// <summary>
        /// Hash of the class name, used as this component's ID and as the key that Doc looks up on
        /// the game's document host.
        /// </summary>
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XEquipStuntDoc");
        public override uint ID
        {
            get
            {
                return uuID;
            }
        }

        /// <summary>
        /// UID of the equipment being stunted; 0 means nothing is selected, and it stays 0 when
        /// SelectEquip rejects the item.
        /// </summary>
        public ulong SelectEquipUid;

        /// <summary>
        /// Item ID (not UID) of the chosen stunt stone; GetSelectItem and IsCanStunt() resolve it
        /// against the bag and the EquipStunt table.
        /// </summary>
        public int SelectItemId;
        /// <summary>
        /// Stunt type returned by the last successful TYPE_RAND reply, read by the handler when it
        /// refreshes the result view.
        /// </summary>
        public uint NewStuntType;
        /// <summary>
        /// Panel to refresh after replies and selections; every use checks for null and IsVisible
        /// first.
        /// </summary>
        public XEquipStuntHandler Handler;

        /// <summary>
        /// Starts true so the first GetShowEquipStuntStoneList call builds the list; it is cleared
        /// at the start of a rebuild, so even an empty result stays cached until the flag is set
        /// again.
        /// </summary>
        private bool m_bagDataIsDirty = true;
        /// <summary>
        /// The list instance is returned to callers by reference and is overwritten by the next
        /// rebuild.
        /// </summary>
        private List<XItem> m_equipStuntStoneList = new List<XItem>();

        /// <summary>
        /// Scratch buffers for GetItemPriorityLevels; m_tempTuple is its return value, so a caller
        /// must finish with it before the next call.
        /// </summary>
        private List<EquipStuntType.RowData> m_tempStuntTypes = new List<EquipStuntType.RowData>();
        private List<XTuple<uint, uint>> m_tempTuple = new List<XTuple<uint, uint>>();
        /// <summary>
        /// Returns null if the component is not attached to the current document host.
        /// </summary>
        public static XEquipStuntDoc Doc
        {
            get
            {
                return XSingleton<XGame>.singleton.Doc.GetXComponent(uuID) as XEquipStuntDoc;
            }
        }

        public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

        /// <summary>
        /// Queues both stunt tables on the shared async loader; the lookups below return results
        /// from these static tables, so they depend on this having completed.
        /// </summary>
        public static void Execute(OnLoadedCallback callback = null)
        {
            AsyncLoader.AddTask("Table/EquipStunt", m_equipStuntTab, false);
            AsyncLoader.AddTask("Table/EquipStuntType", m_equipStuntTypeTab, false);
            AsyncLoader.Execute(callback);
        }

        public static void OnTableLoaded()
        {
        }


        public override void OnAttachToHost(XObject host)
        {
            base.OnAttachToHost(host);
        }

        protected override void EventSubscribe()
        {
            base.EventSubscribe();
        }

        public override void OnDetachFromHost()
        {
            base.OnDetachFromHost();
        }

        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
        }

        public override void OnEnterSceneFinally()
        {
            base.OnEnterSceneFinally();
        }

        /// <summary>
        /// Builds and sends one EquipStunt RPC; opType carries the enum value and keyID carries id
        /// unchanged.
        /// </summary>
        public void ReqEquipStunt(ulong equipUid, EquipStuntReqType type, uint id)
        {
            RpcC2G_EquipStunt rpc = new RpcC2G_EquipStunt();
            rpc.oArg.opType = (uint)type;
            rpc.oArg.equipUid = equipUid;
            rpc.oArg.keyID = id;
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        /// <summary>
        /// type is compared against EquipStuntReqType values to decide which view to refresh after
        /// an accepted reply.
        /// </summary>
        public void OnEquipStuntBack(uint type ,EquipStuntRes oRes)
        {
            // An invalid-request reply is reported with this class's full type name, found through
            // reflection, and nothing else is processed.
            if (oRes.errorCode == ErrorCode.ERR_INVALID_REQUEST)
            {
                string strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName;
                XSingleton<UiUtility>.singleton.OnGetInvalidRequest(strFunctionName);
                return;
            }

            // Any error other than ERR_EUQIPSAMEBUFF stops here after a tip; ERR_EUQIPSAMEBUFF
            // also shows a tip but falls through, so the result is still applied.
            if (oRes.errorCode != ErrorCode.ERR_SUCCESS && oRes.errorCode != ErrorCode.ERR_EUQIPSAMEBUFF)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorCode, "fece00");
                return;
            }
            else if(oRes.errorCode == ErrorCode.ERR_EUQIPSAMEBUFF)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorCode, "fece00");
            }
            // A random stunt may consume a stone, so the cached stone list is marked stale before
            // the result view is refreshed.
            if (type == (uint)EquipStuntReqType.TYPE_RAND)
            {
                m_bagDataIsDirty = true;
                NewStuntType = oRes.stuntType;
                if (Handler != null && Handler.IsVisible())
                {
                    Handler.RefreshResultHandler();
                }
            }
            else if (type == (uint)EquipStuntReqType.TYPE_REPLACE)
            {
                if (Handler != null && Handler.IsVisible())
                {
                    Handler.RefreshActiveHandler();
                }
            }
        }

        /// <summary>
        /// Returns the first bag stack matching SelectItemId, or null when the bag holds none.
        /// </summary>
        public XItem GetSelectItem()
        {
            XItem item = null;
            List<XItem> list;
            XBagDocument.BagDoc.GetItemByItemId(SelectItemId, out list);
            if (list != null && list.Count > 0)
            {
                item = list[0];
            }
            return item;
        }
        /// <summary>
        /// Resets both selections; SelectEquip calls it first, so a failed selection leaves nothing
        /// selected.
        /// </summary>
        public void Clean()
        {
            SelectEquipUid = 0;
            SelectItemId = 0;
        }

        public void SelectEquip(ulong equipUid)
        {
            Clean();
            XItem item = XBagDocument.BagDoc.GetItemByUID(equipUid);
            // Non-equipment UIDs and unknown UIDs are ignored silently, unlike non-stuntable
            // equipment below, which shows a tip.
            if (item == null || item.Type != ItemType.EQUIP)
            {
                return;
            }
            XEquipItem equipItem = item as XEquipItem;

            if (!IsCanStunt(equipItem.itemID))
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString("EquipStuntCannotHad"), "fece00");
                return;
            }
            // The selection is stored even when the item panel is closed, so a later open of the
            // panel sees it.
            m_bagDataIsDirty = true;
            SelectEquipUid = equipUid;
            if(!DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton.IsVisible())
            {
                return;
            }
            // Refreshes the stunt handler if it is already showing, otherwise opens it as the
            // right pop view; the equip handler is then told about the same UID in both cases.
            if (Handler != null && Handler.IsVisible())
            {
                Handler.RefreshUI();
            }
            else
            {
                DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton.ShowRightPopView(DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton._equipStuneHandler);
            }

            if (DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton._equipHandler != null)
            {
                DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton._equipHandler.SelectEquip(equipUid);
            }
        }


        /// <summary>
        /// True only when the equipment row exists and its IsCanStunt flag is set; a missing row
        /// counts as not stuntable.
        /// </summary>
        public bool IsCanStunt(int itemId)
        {
            EquipList.RowData conf = XBagDocument.GetEquipConf(itemId);
            if (conf == null || !conf.IsCanStunt)
            {
                return false;
            }
            return true;
        }

        public void RefreshStuntHandler()
        {
            if (Handler != null && Handler.IsVisible())
            {
                Handler.RefreshUI();
            }
        }
        /// <summary>
        /// 获取一个排序过的装备洗炼石列表
        /// </summary>
		public List<XItem> GetShowEquipStuntStoneList()
        {
            // Returns the cached list untouched until SelectEquip or a TYPE_RAND reply marks it
            // dirty.
            if (!m_bagDataIsDirty)
            {
                return m_equipStuntStoneList;
            }
            m_bagDataIsDirty = false;
            m_equipStuntStoneList.Clear();
            XItem equip = XBagDocument.BagDoc.GetItemByUID(SelectEquipUid);
            if (equip == null || equip.Type != ItemType.EQUIP)
            {
                return m_equipStuntStoneList;
            }
            EquipList.RowData equipRow = XBagDocument.GetEquipConf(equip.itemID);
            if (equipRow == null)
            {
                return m_equipStuntStoneList;
            }
            XEquipItem equipItem = equip as XEquipItem;

            //保持不优于 已洗炼的逻辑
            XEquipStuntTuple stuntTuple;
            List<XTuple<uint, uint>> tempPriorityLevels = new List<XTuple<uint, uint>>();
            // Converts each stunt already on the equipment into a (type, index) tuple; pairs that
            // GetPriorityLevel cannot find come back with type 0 and are left out.
            for(int i=0;i< equipItem.stuntInfo.Tuples.Count;i++)
            {
                stuntTuple = equipItem.stuntInfo.Tuples[i];
                XTuple<uint, uint> priorityLevel = GetPriorityLevel(stuntTuple.BuffId, stuntTuple.BuffLevel);
                if(priorityLevel.Item1 != 0)
                {
                    tempPriorityLevels.Add(priorityLevel);
                }
            }

            // Fills the list with every bag item whose type bit is EquipStuntStone, then trims it
            // in place below.
            ulong type = 1UL << (int)ItemType.EquipStuntStone;
            XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemsByType(type, ref m_equipStuntStoneList);
            bool fitsSlot = false;
            EquipStunt.RowData row;
            List<XTuple<uint, uint>> formularPriorityLevels;
            int pos = equipRow.EquipPos;
            Dictionary<ulong, uint> sortIdDict = new Dictionary<ulong, uint>();
            // Walks backwards so RemoveAt(i) never shifts an element that has not been checked
            // yet.
            for (int i = m_equipStuntStoneList.Count - 1; i >= 0; i--)
            {
                row = GetEquipStuntRow((uint)m_equipStuntStoneList[i].itemID);
                if (row == null)
                {
                    m_equipStuntStoneList.RemoveAt(i);
                    continue;
                }
                fitsSlot = false;
                // A stone is kept only if its Slots list contains this equipment's EquipPos.
                for (int j = 0; j < row.Slots.Length; j++)
                {
                    if (row.Slots[j] == pos)
                    {
                        fitsSlot = true;
                        break;
                    }
                }
                if (!fitsSlot)
                {
                    m_equipStuntStoneList.RemoveAt(i);
                    continue;
                }
                // A stone whose pool maps to no known priority entry cannot be compared, so it is
                // dropped.
                formularPriorityLevels = GetItemPriorityLevels(row);
                if(formularPriorityLevels.Count == 0)
                {
                    m_equipStuntStoneList.RemoveAt(i);
                    continue;
                }
                // Counts pool tuples already covered by the equipment: same type and a stone index
                // not above the equipment's index. Example: equipment holds (3, 2); a pool of [(3,
                // 1), (5, 0)] gives cant = 1 of 2 and the stone stays, while a pool of only [(3,
                // 1)] gives 1 of 1 and it is removed.
                int cant = 0;
                for(int j=0;j< formularPriorityLevels.Count; j++)
                {
                    for(int k=0;k< tempPriorityLevels.Count; k++)
                    {
                       if(formularPriorityLevels[j].Item1 == tempPriorityLevels[k].Item1 &&
                          formularPriorityLevels[j].Item2 <= tempPriorityLevels[k].Item2)
                       {
                            cant += 1;
                            break;
                       }
                    }
                }
                if (cant == formularPriorityLevels.Count)
                {
                    m_equipStuntStoneList.RemoveAt(i);
                    continue;
                }
                // Every stone that survives is recorded here, so the sort below can read a SortId
                // for each remaining entry.
                sortIdDict.Add(m_equipStuntStoneList[i].uid, row.SortId);
            }

            XItem tempItem;
            uint tempSortId = 0;
            // Orders the list by SortId, highest first: for each position i, any later item with a
            // larger SortId is swapped in and becomes the new bound. Example: SortIds [2, 5, 3]
            // become [5, 2, 3] at i = 0, then [5, 3, 2] at i = 1.
            for(int i=0;i< m_equipStuntStoneList.Count; i++)
            {
                if (sortIdDict.ContainsKey(m_equipStuntStoneList[i].uid))
                {
                    tempSortId = sortIdDict[m_equipStuntStoneList[i].uid];
                    for (int j = i; j < m_equipStuntStoneList.Count; j++)
                    {
                        if (sortIdDict.ContainsKey(m_equipStuntStoneList[j].uid) &&
                        sortIdDict[m_equipStuntStoneList[j].uid] > tempSortId)
                        {
                            tempItem = m_equipStuntStoneList[i];
                            m_equipStuntStoneList[i] = m_equipStuntStoneList[j];
                            m_equipStuntStoneList[j] = tempItem;
                            tempSortId = sortIdDict[m_equipStuntStoneList[i].uid];
                        }
                    }
                    
                }
            }
            return m_equipStuntStoneList;
        }

        /// <summary>
        /// Applies the same slot and coverage rules as the list builder, but to the single stone in
        /// SelectItemId, so a stone hidden from the list also fails here.
        /// </summary>
        public bool IsCanStunt()
        {
            XItem item = XBagDocument.BagDoc.GetItemByUID(SelectEquipUid);
            if (item == null || item.Type != ItemType.EQUIP)
            {
                return false;
            }
            EquipList.RowData equipRow = XBagDocument.GetEquipConf(item.itemID);
            if (equipRow == null)
            {
                return false;
            }
            // SelectItemId is a stone item ID, which is the key of the EquipStunt table.
            EquipStunt.RowData newStuntRow = GetEquipStuntRow((uint)SelectItemId);
            if(newStuntRow == null)
            {
                return false;
            }
            bool fitsSlot = false;
            int pos = equipRow.EquipPos;
            for (int i = 0; i < newStuntRow.Slots.Length; i++)
            {
                if (newStuntRow.Slots[i] == pos)
                {
                    fitsSlot = true;
                    break;
                }
            }
            if (!fitsSlot)
            {
                return false;
            }
            // Computed before the equipment tuples are built; GetPriorityLevel does not touch
            // m_tempTuple, so this list stays intact.
            List<XTuple<uint, uint>> formularPriorityLevels = GetItemPriorityLevels(newStuntRow);
            if (formularPriorityLevels.Count == 0)
            {
                return false;
            }
            XEquipStuntTuple stuntTuple;
            XEquipItem equipItem = item as XEquipItem;
            List<XTuple<uint, uint>> tempPriorityLevels = new List<XTuple<uint, uint>>();
            for (int i = 0; i < equipItem.stuntInfo.Tuples.Count; i++)
            {
                stuntTuple = equipItem.stuntInfo.Tuples[i];
                XTuple<uint, uint> priorityLevel = GetPriorityLevel(stuntTuple.BuffId, stuntTuple.BuffLevel);
                if (priorityLevel.Item1 != 0)
                {
                    tempPriorityLevels.Add(priorityLevel);
                }
            }
            // The stone is rejected when every one of its pool tuples is matched by an equipment
            // tuple of the same type at an equal or higher index.
            int cant = 0;
            for (int j = 0; j < formularPriorityLevels.Count; j++)
            {
                for (int k = 0; k < tempPriorityLevels.Count; k++)
                {
                    if (formularPriorityLevels[j].Item1 == tempPriorityLevels[k].Item1 &&
                       formularPriorityLevels[j].Item2 <= tempPriorityLevels[k].Item2)
                    {
                        cant += 1;
                        break;
                    }
                }
            }
            if (cant == formularPriorityLevels.Count)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns default(SeqRef&lt;uint&gt;) when the stone has no EquipStunt row.
        /// </summary>
        public SeqRef<uint> GetNeedCurrency(uint itemId)
        {
            EquipStunt.RowData row = GetEquipStuntRow(itemId);
            if (row != null)
            {
                return row.NeedCurrency;
            }
            return default(SeqRef<uint>);
        }
        /// <summary>
        /// Null when the item ID has no row in the EquipStunt table.
        /// </summary>
        public EquipStunt.RowData GetEquipStuntRow(uint itemId)
        {
            return m_equipStuntTab.GetByItemID(itemId);
        }

        public EquipStuntType.RowData GetEquipStuntTypeRow(uint type)
        {
            return m_equipStuntTypeTab.GetByType(type);
        }
        /// <summary>
        /// 新的item的优先级列表
        /// </summary>
        private List<XTuple<uint, uint>> GetItemPriorityLevels(EquipStunt.RowData row)
        {
            // First collects the distinct EquipStuntType rows named by the stone's StuntType list,
            // skipping repeats and types with no row.
            m_tempStuntTypes.Clear();
            bool alreadyListed = false;
            for (int j = 0; j < row.StuntType.Length; j++)
            {
                alreadyListed = false;
                for (int p = 0; p < m_tempStuntTypes.Count; p++)
                {
                    if (row.StuntType[j] == m_tempStuntTypes[p].Type)
                    {
                        alreadyListed = true;
                        break;
                    }
                }
                if (!alreadyListed)
                {
                    EquipStuntType.RowData sTypeRow = GetEquipStuntTypeRow(row.StuntType[j]);
                    if (sTypeRow != null)
                    {
                        m_tempStuntTypes.Add(sTypeRow);
                    }
                }
            }

            // Maps each (buffId, buffLevel) pool entry to a tuple; entries found in none of the
            // collected types add nothing, so the result can be shorter than the pool.
            m_tempTuple.Clear();
            for (int j = 0; j < row.StuntPool.count; j++)
            {
                AddTempPriorityLevel(row.StuntPool[j, 0], row.StuntPool[j, 1]);
            }

            return m_tempTuple;
        }

        /// <summary>
        /// Searches the collected types in order and appends only the first match, so a pair listed
        /// under two types counts once, under the earlier type.
        /// </summary>
        private void AddTempPriorityLevel(uint buffId , uint buffLevel)
        {
            EquipStuntType.RowData tempType;
            for(int i=0;i< m_tempStuntTypes.Count;i++)
            {
                tempType = m_tempStuntTypes[i];
                for(int j=0;j< tempType.Priority.count; j++)
                {
                    if(tempType.Priority[j, 0] == buffId && tempType.Priority[j, 1] == buffLevel)
                    {
                        // The stored level is the pair's index j in that type's Priority list, not
                        // the buff level itself.
                        m_tempTuple.Add(new XTuple<uint, uint>(tempType.Type, (uint)j));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Variant limited to one type: returns (type, index), or logs an error and returns (type,
        /// 0) when the pair is absent or the type has no row.
        /// </summary>
        private XTuple<uint, uint> GetPriorityLevel(uint type, uint buffId, uint buffLevel)
        {
            EquipStuntType.RowData tempType = GetEquipStuntTypeRow(type);
            if (tempType != null && tempType.Priority.count > 0)
            {
                for (int j = 0; j < tempType.Priority.count; j++)
                {
                    if (tempType.Priority[j, 0] == buffId && tempType.Priority[j, 1] == buffLevel)
                    {
                        return new XTuple<uint, uint>(type, (uint)j);
                    }
                }
            }
            // The fallback keeps the given type, so callers cannot tell a miss from a real match
            // at index 0.
            XSingleton<XDebug>.singleton.AddErrorLog(string.Format("not find in equipStuntTypeTab type = {0}, buffId = {1},buffLevel = {2}", type, buffId , buffLevel));
            return new XTuple<uint, uint>(type, 0);
        }
        /// <summary>
        /// 已有细节的优先级
        /// </summary>
        private XTuple<uint, uint> GetPriorityLevel(uint buffId, uint buffLevel)
        {
            EquipStuntType.RowData tempType;
            // Scans the whole type table in order and returns the first type whose Priority list
            // holds the pair.
            for (int i = 0; i < m_equipStuntTypeTab.Table.Length; i++)
            {
                tempType = m_equipStuntTypeTab.Table[i];
                if (tempType.Priority.count == 0)
                {
                    continue;
                }
                for (int j = 0; j < tempType.Priority.count; j++)
                {
                    if (tempType.Priority[j, 0] == buffId && tempType.Priority[j, 1] == buffLevel)
                    {
                        return new XTuple<uint, uint>(tempType.Type, (uint)j);
                    }
                }
            }
            // A miss returns type 0, which the callers in this class treat as "no priority" and
            // skip.
            XSingleton<XDebug>.singleton.AddErrorLog(string.Format("not find in equipStuntTypeTab  buffid = {0},buffLevel = {1}",buffId , buffLevel));
            return new XTuple<uint, uint>(0, 0);
        }

        /// <summary>
        /// Shared by all instances; filled by Execute through the async loader.
        /// </summary>
        private static EquipStunt m_equipStuntTab = new EquipStunt();
        private static EquipStuntType m_equipStuntTypeTab = new EquipStuntType();
    }
}
