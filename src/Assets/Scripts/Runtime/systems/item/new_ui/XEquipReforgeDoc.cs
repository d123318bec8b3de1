/*
 * Drives the equipment reforge screen: it selects an equipment item from the bag, sends reforge
 * requests to the server, turns the results into two attribute lists, and tells the dialogs to
 * refresh. SelectEquip sets the selected item and builds m_reforgeDataList from the item's stored
 * random attributes. ReqEquipReforge sends the locked slots taken from that list.
 * OnEquipReforgeBack then either builds the trial list m_reforgeTempDataList and its power
 * estimate, or reloads the stored list from the bag while keeping the locks that took effect.
 * Same-attribute bonuses come from global config plus three static tables loaded through Execute.
 * Every method and accessor first asks IFix.WrappersManagerImpl whether its XID is patched; if so,
 * it hands the call to that wrapper instead of running its body.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    public class XEquipReforgeDoc : XDocComponent
    {
        /// <summary>
        /// Assigned outside this class. SelectEquip calls Refresh on it when it is visible; when it
        /// is null or hidden, SelectEquip opens the reforge pane through ItemSystemDlg instead.
        /// </summary>
        public XEquipReforgeHandler Handler;

        public override uint ID
        {
            [IFix.Core.XID(13576)]
            get
            {
                if (IFix.WrappersManagerImpl.IsPatched(13576)) {return IFix.WrappersManagerImpl.GetPatch(13576).__Gen_Wrap_65(this);}
                return uuID;
            }
        }

        public static XEquipReforgeDoc Doc
        {
            [IFix.Core.XID(77)]
            get
            {
                if (IFix.WrappersManagerImpl.IsPatched(77)) {return IFix.WrappersManagerImpl.GetPatch(77).__Gen_Wrap_39();}
                // Looks up the component registered under uuID on the game's document host. The
                // as-cast gives null if nothing of this type is registered there.
                return XSingleton<XGame>.singleton.Doc.GetXComponent(uuID) as XEquipReforgeDoc;
            }
        }

        public int CanMaxLockNum
        {
            [IFix.Core.XID(1386)]
            get
            {
                if (IFix.WrappersManagerImpl.IsPatched(1386)) {return IFix.WrappersManagerImpl.GetPatch(1386).__Gen_Wrap_88(this);}
                // Filled by GetCanMaxLockCount while SelectEquip runs. It holds the largest
                // LockNum upper bound among the EquipReforge rows for the selected item, or -1
                // when that item has no rows.
                return m_canMaxLockNum;
            }
        }

        public ulong SelectUid
        {
            [IFix.Core.XID(1370)]
            get
            {
                if (IFix.WrappersManagerImpl.IsPatched(1370)) {return IFix.WrappersManagerImpl.GetPatch(1370).__Gen_Wrap_97(this);}
                // Only SelectEquip sets this, and only after all its checks pass. The other
                // methods use it to fetch the item from the bag again each time, so they see null
                // if the item has since left the bag.
                return m_selectUid;
            }
        }

        public List<EquipReforgeData> ReforgeDataList
        {
            [IFix.Core.XID(1377)]
            get
            {
                if (IFix.WrappersManagerImpl.IsPatched(1377)) {return IFix.WrappersManagerImpl.GetPatch(1377).__Gen_Wrap_458(this);}
                // Returns the live internal list, which SetReforgeData clears and refills in
                // place. Holders of the reference see each rebuild, and flipping IsLock on an
                // entry changes what GetLockSlots and GetLockSlotsCount report.
                return m_reforgeDataList;
            }
        }

        public List<EquipReforgeData> ReforgeTempDataList
        {
            [IFix.Core.XID(13577)]
            get
            {
                if (IFix.WrappersManagerImpl.IsPatched(13577)) {return IFix.WrappersManagerImpl.GetPatch(13577).__Gen_Wrap_458(this);}
                // Live trial list. OnEquipReforgeBack empties it on every successful response, and
                // only the type 1 path fills it again.
                return m_reforgeTempDataList;
            }
        }

        [IFix.Core.XID(13578)]
        public static void Execute(OnLoadedCallback callback = null)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13578)) {IFix.WrappersManagerImpl.GetPatch(13578).__Gen_Wrap_1(callback);return;}
            // The lookup methods in this class scan these static tables, so this load must have
            // run before them. All three tasks are queued first, and the loader then runs them
            // together with the caller's callback.
            AsyncLoader.AddTask("Table/EquipAttributeColor", m_equipAttrColorTab, false);
            AsyncLoader.AddTask("Table/EquipReforge", m_equipReforgeTab, false);
            AsyncLoader.AddTask("Table/EquipAttributeShow", m_equipAttrShowTab, false);
            AsyncLoader.Execute(callback);
        }

        [IFix.Core.XID(13579)]
        public static void OnTableLoaded()
        {
            if (IFix.WrappersManagerImpl.IsPatched(13579)) {IFix.WrappersManagerImpl.GetPatch(13579).__Gen_Wrap_14();return;}
        }

        [IFix.Core.XID(13580)]
        public override void OnAttachToHost(XObject host)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13580)) {IFix.WrappersManagerImpl.GetPatch(13580).__Gen_Wrap_4(this, host);return;}
            base.OnAttachToHost(host);
        }

        [IFix.Core.XID(13581)]
        protected override void EventSubscribe()
        {
            if (IFix.WrappersManagerImpl.IsPatched(13581)) {IFix.WrappersManagerImpl.GetPatch(13581).__Gen_Wrap_1(this);return;}
            base.EventSubscribe();
        }

        [IFix.Core.XID(13582)]
        public override void OnDetachFromHost()
        {
            if (IFix.WrappersManagerImpl.IsPatched(13582)) {IFix.WrappersManagerImpl.GetPatch(13582).__Gen_Wrap_1(this);return;}
            base.OnDetachFromHost();
        }

        [IFix.Core.XID(13583)]
        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
            // Unlike the other lifecycle overrides here, this one does not call the base method.
            if (IFix.WrappersManagerImpl.IsPatched(13583)) {IFix.WrappersManagerImpl.GetPatch(13583).__Gen_Wrap_4(this, arg);return;}
        }

        [IFix.Core.XID(13584)]
        public override void OnEnterSceneFinally()
        {
            if (IFix.WrappersManagerImpl.IsPatched(13584)) {IFix.WrappersManagerImpl.GetPatch(13584).__Gen_Wrap_1(this);return;}
            base.OnEnterSceneFinally();
        }

        [IFix.Core.XID(13585)]
        public void ReqEquipReforge(ulong uid, EquipReforgeReqType reqType)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13585)) {IFix.WrappersManagerImpl.GetPatch(13585).__Gen_Wrap_2264(this, uid, reqType);return;}
            // opType carries the raw enum value. Lock slots are added only for the Reforge request
            // type, and they are the Slot values of the entries in m_reforgeDataList that
            // currently have IsLock set.
            RpcC2G_EquipReforge req = new RpcC2G_EquipReforge();
            req.oArg.equipUid = uid;
            req.oArg.opType = (uint)reqType;
            if (reqType == EquipReforgeReqType.Reforge)
            {
                req.oArg.luckIndex.AddRange(GetLockSlots());
            }
            XSingleton<XClientNetwork>.singleton.Send(req);
        }

        [IFix.Core.XID(13586)]
        public void OnEquipReforgeBack(uint type, TALNEVEX.EquipReforgeRes oRes)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13586)) {IFix.WrappersManagerImpl.GetPatch(13586).__Gen_Wrap_268(this, type, oRes);return;}
            // An invalid request and any other failure both return before any list changes, so the
            // previous stored and trial data stay as they were.
            if (oRes.errorCode == TALNEVEX.ErrorCode.ERR_INVALID_REQUEST)
            {
                // The reflected type of the running method is this class, so the handler receives
                // this class's full name.
                var name = System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName;
                XSingleton<UiUtility>.singleton.OnGetInvalidRequest(name);
                return;
            }
            if (oRes.errorCode != TALNEVEX.ErrorCode.ERR_SUCCESS)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorCode);
                return;
            }
            // The order in this branch matters. Locks marked at request time are made effective,
            // and m_lockSlots is rebuilt. The bonus dictionaries are computed before
            // SetTempReforgeData reads them, and the trial list is filled before SetTempPPT sums
            // it. The count passed to SetTempPPT includes RAND_NEW entries.
            if(type==(uint)1)
            {
                SetLockEffect();
                GetLockSlots();

                SetTheSameAttrAddPercentTemp(oRes.authenticAttr);
                SetTempReforgeData(oRes.authenticAttr);
                SetTempPPT(oRes.authenticAttr.attrs.Count);
            }
            else if(type == (uint)2)
            {
                // SetEffectedLockSlots has to read the old m_reforgeDataList before SetReforgeData
                // clears it. That way locks that took effect carry over into the rebuilt list; if
                // the order were swapped, every lock would be lost.
                m_reforgeTempDataList.Clear();
                XItem item = XBagDocument.BagDoc.GetItemByUID(m_selectUid);
                if (item != null && item.Type == ItemType.EQUIP)
                {
                    XEquipItem equip = item as XEquipItem;
                    SetEffectedLockSlots();
                    SetReforgeData(equip);
                }
            }
            // When the replace dialog is already open, type 1 plays the right-side effect and any
            // other type plays the left-side one. When it is closed, it is only made visible and
            // no effect is played.
            if (XEquipReforgeReplaceDlg.singleton.IsVisible())
            {
                if(type==(uint)1)
                {
                    XEquipReforgeReplaceDlg.singleton.PlayRightFx();
                }
                else
                {
                    XEquipReforgeReplaceDlg.singleton.PlayLeftFx();
                }
            }
            else
            {
                XEquipReforgeReplaceDlg.singleton.SetVisible(true);
            }

        }


        //add percent by the same num
        public SeqList<int> TheSameAttrAddPercentTab
        {
            [IFix.Core.XID(1375)]
            get
            {
                // The config is read again on every access. Rows are used as [quality, percent]
                // pairs: GetAddPercentFromTab matches column 0 and returns column 1.
                if (IFix.WrappersManagerImpl.IsPatched(1375)) {return IFix.WrappersManagerImpl.GetPatch(1375).__Gen_Wrap_456(this);}
                return XSingleton<XGlobalConfig>.singleton.GetSequenceList("EquipReforgeTheSameAttrAddPercent", true);
            }
        }

        public int TheSameNum
        {
            [IFix.Core.XID(1374)]
            get
            {
                if (IFix.WrappersManagerImpl.IsPatched(1374)) {return IFix.WrappersManagerImpl.GetPatch(1374).__Gen_Wrap_88(this);}
                // The exact number of matching attributes needed for a bonus. IsCanAddPercent and
                // GetAddPercentFromTab compare with equality, so having more than this count also
                // gets no bonus.
                return XSingleton<XGlobalConfig>.singleton.GetInt("EquipReforgeTheSameAttrAddPercentNum");
            }
        }

        [IFix.Core.XID(1373)]
        public void GetTheSameAttrInfo(out int num, out int addNum)
        {
            if (IFix.WrappersManagerImpl.IsPatched(1373)) {IFix.WrappersManagerImpl.GetPatch(1373).__Gen_Wrap_457(this, out num, out addNum);return;}
            // addNum is column 1 of the last config row, or 0 when the table is empty. For
            // example, with rows [[2,5],[3,10]], addNum is 10.
            num = TheSameNum;
            addNum = 0;
            var tab = TheSameAttrAddPercentTab;
            if(tab.Count!=0)
                addNum = tab[tab.Count - 1, 1];
        }

        [IFix.Core.XID(13608)]
        public string GetMaybeCanReforgeAttrs()
        {
            if (IFix.WrappersManagerImpl.IsPatched(13608)) {return IFix.WrappersManagerImpl.GetPatch(13608).__Gen_Wrap_0(this);}
            // Returns an empty string when the selected item is gone or has no EquipAttributeShow
            // row. Otherwise it returns the header text followed by each attribute name and a
            // trailing space.
            XItem item = XBagDocument.BagDoc.GetItemByUID(SelectUid);
            if (item == null) return string.Empty;
            EquipAttributeShow.RowData show = m_equipAttrShowTab.GetByEquipID((uint)item.itemID);
            if (show == null) return string.Empty;

            StringBuilder str = new StringBuilder();
            str.Append(XSingleton<XStringTable>.singleton.GetString("EquipReforgeMayGetAttrs"));
            for(int i = 0; i < show.ReforgeAttribute.Length; i++)
            {
                str.Append(XAttributeCommon.GetAttrStr((int)show.ReforgeAttribute[i]));
                str.Append(" ");
            }
            return str.ToString();
        }

        [IFix.Core.XID(1379)]
        public string GetAttrColor(uint quality)
        {
            if (IFix.WrappersManagerImpl.IsPatched(1379)) {return IFix.WrappersManagerImpl.GetPatch(1379).__Gen_Wrap_126(this, quality);}
            // When the quality has no row, a fixed default colour string is returned instead of
            // null, so callers can always use the result.
            EquipAttributeColor.RowData data = m_equipAttrColorTab.GetByQualityID(quality);
            if (data != null)
                return data.Color;
            return "ffffff";
        }

        [IFix.Core.XID(13610)]
        public string GetAttrColorName(uint quality)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13610)) {return IFix.WrappersManagerImpl.GetPatch(13610).__Gen_Wrap_126(this, quality);}
            EquipAttributeColor.RowData data = m_equipAttrColorTab.GetByQualityID(quality);
            if (data != null)
                return data.ColorName;
            return string.Empty;
        }

        [IFix.Core.XID(81)]
        public bool IsCanReforge(int itemId)
        {
            if (IFix.WrappersManagerImpl.IsPatched(81)) {return IFix.WrappersManagerImpl.GetPatch(81).__Gen_Wrap_10(this, itemId);}
            // Linear scan that returns true when any EquipReforge row has this EquipID, whatever
            // its lock range.
            for (int i = 0; i < m_equipReforgeTab.Table.Length; i++)
            {
               if(m_equipReforgeTab.Table[i].EquipID==itemId)
               {
                   return true;
               }
            }
            return false;
        }

        [IFix.Core.XID(1382)]
        public SeqListRef<uint> GetNeedItem(ulong uid = 0)
        {
            if (IFix.WrappersManagerImpl.IsPatched(1382)) {return IFix.WrappersManagerImpl.GetPatch(1382).__Gen_Wrap_425(this, uid);}
            // A uid of 0 means the current selection. The cost row depends on how many entries are
            // locked right now, so changing a lock can change the returned cost. A missing item
            // logs an error and, like a missing row, gives an empty list.
            if (uid == 0)
            {
                uid = m_selectUid;
            }
            XItem item = XBagDocument.BagDoc.GetItemByUID(uid);
            if (item == null)
            {
                XSingleton<XDebug>.singleton.AddErrorLog("not find uid : ", uid.ToString());
                return new SeqListRef<uint>();
            }
            int lockCount = GetLockSlotsCount();
            EquipReforge.RowData row = GetEquipReforgeRow(item.itemID, lockCount);
            if (row != null)
            {
                return row.CostInfo;
            }
            return new SeqListRef<uint>();
        }

        //未判定是否可以洗练该物品时使用
        [IFix.Core.XID(1356)]
        public EquipReforge.RowData GetEquipReforgeRow(int itemID, int lockNum)
        {
            if (IFix.WrappersManagerImpl.IsPatched(1356)) {return IFix.WrappersManagerImpl.GetPatch(1356).__Gen_Wrap_453(this, itemID, lockNum);}
            // Returns the first row in table order whose EquipID matches and whose LockNum[0] <=
            // lockNum <= LockNum[1]. For example, with rows [0,1] and [2,3] for one item, a
            // lockNum of 2 picks the second row. It returns null when no row matches.
            EquipReforge.RowData value = null;
            for (int i = 0; i < m_equipReforgeTab.Table.Length; i++)
            {
                value = m_equipReforgeTab.Table[i];
                if (value.EquipID == itemID && value.LockNum[0] <= lockNum && value.LockNum[1] >= lockNum)
                {
                    return value;
                }
            }
            return null;
        }

        [IFix.Core.XID(1352)]
        public void SelectEquip(ulong uid)
        {
            if (IFix.WrappersManagerImpl.IsPatched(1352)) {IFix.WrappersManagerImpl.GetPatch(1352).__Gen_Wrap_338(this, uid);return;}
            // Returns silently for a missing item, an item that is not equipment, or equipment
            // with no EquipList config. Only a non-reforgeable item shows a tip. In all these
            // cases the previous selection is kept.
            XItem item = XBagDocument.BagDoc.GetItemByUID(uid);
            if (item == null)
            {
                return;
            }
            if (item.Type != ItemType.EQUIP)
            {
                return;
            }
            if (XBagDocument.GetEquipConf(item.itemID) == null)
            {
                return;
            }
            if (!IsCanReforge(item.itemID))
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString("CanNotReforge"));
                return;
            }

            m_selectUid = uid;
            GetCanMaxLockCount(item.itemID);

            XEquipItem equip = item as XEquipItem;
            // Clearing the effected locks first means SetReforgeData rebuilds the new item's list
            // with every IsLock false. GetLockSlots here still reads the list from before that
            // rebuild.
            m_effectedLockSlots.Clear();
            GetLockSlots();
            SetReforgeData(equip);
            //最重要的判定，需先选中装备确定ui是否可见
            if (!ItemSystemDlg.singleton.IsVisible())
            {
                return;
            }


            //在装备锻造界面内切换装备
            if (Handler != null && Handler.IsVisible())
            {
                Handler.Refresh();
                //try to refresh Equip dlg
                if (ItemSystemDlg.singleton._equipHandler != null)
                {
                    ItemSystemDlg.singleton._equipHandler.SelectEquip(uid);
                }
            }
            else
            {
                //从装备界面切换到锻造界面
                ItemSystemDlg.singleton.ShowRightPopView(ItemSystemDlg.singleton._equipReforgeHandler);
                if (ItemSystemDlg.singleton._equipHandler != null)
                {
                    ItemSystemDlg.singleton._equipHandler.SelectEquip(uid);
                }
            }
        }


        [IFix.Core.XID(13611)]
        public void ResetSetting()
        {
            if (IFix.WrappersManagerImpl.IsPatched(13611)) {IFix.WrappersManagerImpl.GetPatch(13611).__Gen_Wrap_1(this);return;}
            // Resets both the modal dialog's reforge-confirm tip flag and the stored confirm
            // option to 0.
            ModalDlg.singleton.ForceSetTipsValue(XTempTipDefine.OD_REFORGE_COMFIRM, false);
            XDocuments.GetSpecificDocument<XOptionsDocument>(XOptionsDocument.uuID).SetValue(XOptionsDefine.OD_NO_REFORGE_CONFIRM, 0, true);
        }

        [IFix.Core.XID(13589)]
        private void SetTempReforgeData(TALNEVEX.ItemAuthentic data)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13589)) {IFix.WrappersManagerImpl.GetPatch(13589).__Gen_Wrap_4(this, data);return;}
            // The list is cleared before the null checks, so a null result or a missing item
            // leaves the trial list empty.
            m_reforgeTempDataList.Clear();
            if (data == null) return;
            XItem item = XBagDocument.BagDoc.GetItemByUID(SelectUid);
            if (item == null) return;
            // Lock count 0 is used here, so MaxValue comes from the row whose lock range contains
            // 0, not from the row used for cost.
            EquipReforge.RowData row = GetEquipReforgeRow(item.itemID, 0);
            int slot = 0;
            for (int i = 0; i < data.attrs.Count; i++)
            {
                TALNEVEX.AuthenticAttr tuple = data.attrs[i];
                // RAND_NEW entries are skipped. Slot still records the original index i, while the
                // separate slot counter counts only the kept entries, so the two differ once a
                // RAND_NEW entry has been skipped.
                if(tuple.type!=(uint)AttrType.RAND_NEW)
                {
                    EquipReforgeData info = new EquipReforgeData
                    {
                        Slot = (uint)i,
                        AttrId = tuple.num1,
                        AttrValue = tuple.num2,
                        Quality = tuple.quality,
                    };
                    // Set only for attributes that reached the required count in
                    // SetTheSameAttrAddPercentTemp. There it is the lowest quality among those
                    // entries; other attributes get 0.
                    if (m_tempAddPercentsDic.ContainsKey(tuple.num1))
                        info.AddQuality = m_tempAddPercentsDic[tuple.num1];
                    else
                        info.AddQuality = 0;
                    info.Color = GetAttrColor(info.Quality);
                    info.MaxValue = GetMaxValue((int)tuple.num1, row);
                    info.AddPercent = GetTempTheSameAttrAddPercent(info.AttrId);
                    // The lock state comes from m_lockSlots, which OnEquipReforgeBack rebuilds
                    // just before this call. Lookup uses the kept-entry counter, not Slot.
                    info.IsLock = IsLocked(slot);
                    info.Type = tuple.type;
                    m_reforgeTempDataList.Add(info);
                    slot++;
                }              
            }
        }
        [IFix.Core.XID(13588)]
        private void SetTheSameAttrAddPercentTemp(TALNEVEX.ItemAuthentic data)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13588)) {IFix.WrappersManagerImpl.GetPatch(13588).__Gen_Wrap_4(this, data);return;}
            //计算重置后的属性加成
            uint theSameNum = 0;
            Dictionary<uint, uint> theSameAttr = new Dictionary<uint, uint>();
            for (int i = 0; i < data.attrs.Count; i++)
            {
                TALNEVEX.AuthenticAttr authenticTuple = data.attrs[i];
                if (!theSameAttr.ContainsKey(authenticTuple.num1))
                {
                    theSameNum = 0;
                    // The count starts at i, the first index where this id appears, so it covers
                    // every later occurrence. RAND_NEW entries are not counted, but the id is
                    // still added even when its count is 0.
                    for (int j = i; j < data.attrs.Count; j++)
                    {
                        if (data.attrs[j].type != (uint)AttrType.RAND_NEW && data.attrs[j].num1 == authenticTuple.num1)
                        {
                            theSameNum += 1;
                        }
                    }
                    theSameAttr.Add(authenticTuple.num1, theSameNum);
                }
            }
            // uint.MaxValue is a start value, so the first quality compared always replaces it.
            m_tempAddPercentsDic.Clear();
            foreach (var item in theSameAttr)
            {
                if (IsCanAddPercent(item.Value))
                {
                    m_tempAddPercentsDic.Add(item.Key, uint.MaxValue);
                }
            }
            // This minimum pass has no RAND_NEW filter, so a RAND_NEW entry with the same id can
            // lower the quality.
            for (int i = 0; i < data.attrs.Count; i++)
            {
                TALNEVEX.AuthenticAttr attr = data.attrs[i];
                if (m_tempAddPercentsDic.ContainsKey(attr.num1))
                {
                    if (m_tempAddPercentsDic[attr.num1] > attr.quality)
                        m_tempAddPercentsDic[attr.num1] = attr.quality;
                    // Only an actual quality of uint.MaxValue survives the minimum pass; that case
                    // is turned into 0.
                    if (m_tempAddPercentsDic[attr.num1] == uint.MaxValue)
                        m_tempAddPercentsDic[attr.num1] = 0;
                }
            }
            // Every distinct id gets an entry here. Ids below the required count use quality 0,
            // and GetAddPercentFromTab returns 0 for them anyway because their count does not
            // match.
            m_theSameAttrAddPencentTempDic.Clear();
            if (theSameAttr.Count > 0)
            {
                foreach (var item in theSameAttr)
                {
                    uint quality = 0;
                    if (m_tempAddPercentsDic.ContainsKey(item.Key))
                        quality = m_tempAddPercentsDic[item.Key];
                    theSameNum = GetAddPercentFromTab(item.Value, quality);
                    m_theSameAttrAddPencentTempDic.Add(item.Key, theSameNum);
                }
            }
            theSameAttr.Clear();
        }

        [IFix.Core.XID(1364)]
        private uint GetMaxValue(int attrId, EquipReforge.RowData row)
        {
            if (IFix.WrappersManagerImpl.IsPatched(1364)) {return IFix.WrappersManagerImpl.GetPatch(1364).__Gen_Wrap_455(this, attrId, row);}
            // Returns 0 when there is no reforge row or no player attribute data yet. Otherwise
            // the value is taken at the row's RandomPowerInterval[1] with 0 as the second
            // argument.
            if (row == null||XSingleton<XAttributeMgr>.singleton.XPlayerData==null)
                return 0;
            return XSingleton<XPowerPointCalculator>.singleton.GetAttrValue(attrId, 0, row.RandomPowerInterval[1]);
        }

        [IFix.Core.XID(13590)]
        private uint GetTempTheSameAttrAddPercent(uint attrId)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13590)) {return IFix.WrappersManagerImpl.GetPatch(13590).__Gen_Wrap_264(this, attrId);}
            // Attributes without an entry in the trial bonus dictionary get 0.
            if (m_theSameAttrAddPencentTempDic.ContainsKey(attrId))
                return m_theSameAttrAddPencentTempDic[attrId];
            return 0;
        }

        //未装备的装备洗练之后转换战力
        public ulong TempPPT
        {
            [IFix.Core.XID(13606)]
            get
            {
                if (IFix.WrappersManagerImpl.IsPatched(13606)) {return IFix.WrappersManagerImpl.GetPatch(13606).__Gen_Wrap_97(this);}
                return m_tempPPT;
            }
        }

        [IFix.Core.XID(13592)]
        private void SetTempPPT(int attrCount)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13592)) {IFix.WrappersManagerImpl.GetPatch(13592).__Gen_Wrap_63(this, attrCount);return;}
            // Reset first, so any early return leaves TempPPT at 0 rather than keeping the last
            // estimate.
            m_tempPPT = 0;
            XItem item = XBagDocument.BagDoc.GetItemByUID(SelectUid);
            if (item == null || !(item is XEquipItem))
            {
                return;
            }
            EquipList.RowData conf = XBagDocument.GetEquipConf(item.itemID);
            if (conf == null)
            {
                return;
            }


            XAttributes attributes = XSingleton<XAttributeMgr>.singleton.XPlayerData;
            if (attributes == null)
            {
                return;
            }
            XEquipItem equip = item as XEquipItem;
     
            double newPPT = 0;
            for (int i = 0; i < m_reforgeTempDataList.Count; i++)
            {           
                newPPT += GetSinglePPT(m_reforgeTempDataList[i], attributes,equip.changeAttr);
            }
            // The equipment-level bonus depends on the total attribute count, RAND_NEW included,
            // and is added on top of the per-attribute sum.
            newPPT += GetBaseAttrAddPPT(attributes, conf, equip.changeAttr, attrCount);
            // The cast truncates the fractional part, so 219.9 becomes 219.
            m_tempPPT = (ulong)newPPT;
        }

        [IFix.Core.XID(13593)]
        private double GetSinglePPT(EquipReforgeData data,XAttributes attr,List<XItemChangeAttr> baseAttr)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13593)) {return IFix.WrappersManagerImpl.GetPatch(13593).__Gen_Wrap_2265(this, data, attr, baseAttr);}
            double ppt = 0;
            // The raw Type from the server attribute is cast to EquipReforgeDataType. Types not
            // listed below give 0.
            switch ((EquipReforgeDataType)data.Type)
            {
                case EquipReforgeDataType.THE_SAME_ATTR_ADD_PERCENT:
                case EquipReforgeDataType.RAND_ALL_VALUE_PERCENT:
                    // The value is scaled by (100 + AddPercent) / 100. For example, AttrValue 200
                    // with AddPercent 10 gives 110 * 200 / 100.0 = 220. The product is computed in
                    // integer arithmetic before the division.
                    ppt = XSingleton<XPowerPointCalculator>.singleton.GetPPT(data.AttrId, (100 + data.AddPercent) * data.AttrValue / 100.0, attr, -1);
                    break;
                case EquipReforgeDataType.ALL_ATTRIBUTES_ADD_PERCENT:
                    for (int i = 0; i < baseAttr.Count; i++)
                    {
                        // Picks the first base attribute whose AttrID plus 1000 equals this
                        // entry's AttrId; the loop stops at that match.
                        if (baseAttr[i].AttrID + 1000 == data.AttrId)
                        {
                            // For example, AddPercent 0, AttrValue 5 and a base value of 400 give
                            // 100 * 5 / 100.0 * 400 / 100 = 20, costed under the base attribute's
                            // id.
                            ppt = XSingleton<XPowerPointCalculator>.singleton.GetPPT(baseAttr[i].AttrID, (100 + data.AddPercent) * data.AttrValue / 100.0 * baseAttr[i].AttrValue / 100, attr, -1);
                            break;
                        }
                    }
                    break;
                default:
                    ppt = 0;
                    break;
            }
            return ppt;
        }

        [IFix.Core.XID(13594)]
        private double GetBaseAttrAddPPT(XAttributes attr, EquipList.RowData equipRow, List<XItemChangeAttr> baseAttr, int attrCount)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13594)) {return IFix.WrappersManagerImpl.GetPatch(13594).__Gen_Wrap_2266(this, attr, equipRow, baseAttr, attrCount);}
            // Returns 0 when there is no equipment row, or when no AttributesAdd row has column 0
            // equal to attrCount, or when the matching row's column 1 is 0.
            double ppt = 0;
            if (equipRow == null)
            {
                return ppt;
            }
            uint addPercentBase = 0;
            for (int i = 0; i < equipRow.AttributesAdd.count; i++)
            {
                if (equipRow.AttributesAdd[i, 0] == attrCount)
                {
                    addPercentBase = equipRow.AttributesAdd[i, 1];
                    break;
                }
            }
            if (addPercentBase == 0)
            {
                return ppt;
            }
            // Each base attribute is costed at its value times the percentage. For example,
            // attrCount 4 with the row [4,10] and a base value of 300 gives 300 * 10 / 100.0 = 30.
            for (int i = 0; i < baseAttr.Count; i++)
            {
                ppt += XSingleton<XPowerPointCalculator>.singleton.GetPPT(baseAttr[i].AttrID, baseAttr[i].AttrValue * addPercentBase / 100.0, attr, -1);
            }
            return ppt;
        }


        [IFix.Core.XID(1355)]
        private void SetReforgeData(XEquipItem equip)
        {
            if (IFix.WrappersManagerImpl.IsPatched(1355)) {IFix.WrappersManagerImpl.GetPatch(1355).__Gen_Wrap_4(this, equip);return;}
            // A null equip returns before the clear, so the previous list stays in place.
            if (equip == null)
                return;
            int slot = 0;
            m_reforgeDataList.Clear();
            // Lock count 0 is used here, as in SetTempReforgeData, to pick the row for MaxValue.
            EquipReforge.RowData row = GetEquipReforgeRow(equip.itemID, 0);
            for (int i = 0; i <equip.authenticInfo.RandAttr.Count; i++)
            {
                XAuthenticTuple tuple = equip.authenticInfo.RandAttr[i];
                if(tuple.Type!=(uint)AttrType.RAND_NEW)
                {
                    // Unlike the trial list, AddPercent, Color and AddQuality are copied from what
                    // is stored on the item rather than recalculated.
                    EquipReforgeData info = new EquipReforgeData
                    {
                        Slot = (uint)i,
                        AttrId = tuple.AttrId,
                        AddPercent = tuple.AddPercent,
                        AttrValue = tuple.AttrValue,
                        Quality = tuple.Quality,
                        Color = tuple.Color,
                        AddQuality=tuple.AddQuality,
                    };
                    info.MaxValue = GetMaxValue((int)tuple.AttrId, row);
                    // The lock state comes from m_effectedLockSlots and is matched by kept-entry
                    // position. After SelectEquip clears that list, every entry starts unlocked.
                    info.IsLock = LockIsEffected(slot);
                    m_reforgeDataList.Add(info);
                    slot++;
                }             
            }
        }

        //输入同属性相同条数，检查该品质是否可用
        [IFix.Core.XID(7081)]
        public uint GetAddPercentFromTab(uint theSameNum,uint quality)
        {
            if (IFix.WrappersManagerImpl.IsPatched(7081)) {return IFix.WrappersManagerImpl.GetPatch(7081).__Gen_Wrap_347(this, theSameNum, quality);}
            // Returns the percent only when theSameNum equals TheSameNum exactly and some row's
            // column 0 equals quality; the first matching row wins. In every other case it returns
            // 0. The config value is an int, cast to uint on return.
            int percent = 0;
            int requiredSameNum = TheSameNum;
            SeqList<int> table = TheSameAttrAddPercentTab;
            for (int i = 0; i < table.Count; i++)
            {
                if (theSameNum == requiredSameNum && quality == table[i, 0])
                {
                    percent = table[i, 1];
                    break;
                }
            }
            return (uint)percent;
        }

        [IFix.Core.XID(7080)]
        public bool IsCanAddPercent(uint theSameNum)
        {
            if (IFix.WrappersManagerImpl.IsPatched(7080)) {return IFix.WrappersManagerImpl.GetPatch(7080).__Gen_Wrap_11(this, theSameNum);}
            // Exact equality: for example, with a required count of 3, both 2 and 4 return false.
            return TheSameNum == theSameNum;
        }


        //已锁定的属性序号
        List<uint> m_lockSlots = new List<uint>();
        //获取已锁定的属性序号
        [IFix.Core.XID(1354)]
        private List<uint> GetLockSlots()
        {
            if (IFix.WrappersManagerImpl.IsPatched(1354)) {return IFix.WrappersManagerImpl.GetPatch(1354).__Gen_Wrap_326(this);}
            // Clears and refills the shared m_lockSlots list and returns that same instance, so
            // every caller holds the same list and sees the next rebuild. Each entry is a Slot
            // value, meaning the original attribute index.
            m_lockSlots.Clear();
            for (int i = 0; i < m_reforgeDataList.Count; i++)
            {
                if (m_reforgeDataList[i].IsLock)
                {
                    m_lockSlots.Add(m_reforgeDataList[i].Slot);
                }
            }
            return m_lockSlots;
        }

        [IFix.Core.XID(13591)]
        private bool IsLocked(int slot)
        {
            if (IFix.WrappersManagerImpl.IsPatched(13591)) {return IFix.WrappersManagerImpl.GetPatch(13591).__Gen_Wrap_10(this, slot);}
            // Linear scan of m_lockSlots as it stood at the last GetLockSlots call, compared
            // against the caller's position value.
            for (int i = 0; i < m_lockSlots.Count; i++)
            {
                if (m_lockSlots[i] == slot)
                    return true;
            }
            return false;
        }

        // 已经生效的锁定属性符号
        List<uint> m_effectedLockSlots = new List<uint>();
        [IFix.Core.XID(13595)]
        private void SetEffectedLockSlots()
        {
            if (IFix.WrappersManagerImpl.IsPatched(13595)) {IFix.WrappersManagerImpl.GetPatch(13595).__Gen_Wrap_1(this);return;}
            // Keeps only entries that are locked now and whose lock was already made effective by
            // a type 1 response. SetReforgeData reads this list to restore lock state.
            m_effectedLockSlots.Clear();
            for (int i = 0; i < m_reforgeDataList.Count; i++)
            {
                if (m_reforgeDataList[i].IsLock && m_reforgeDataList[i].LockIsEffected)
                {
                    m_effectedLockSlots.Add(m_reforgeDataList[i].Slot);
                }
            }
        }

        [IFix.Core.XID(1366)]
        private bool LockIsEffected(int slot)
        {
            if (IFix.WrappersManagerImpl.IsPatched(1366)) {return IFix.WrappersManagerImpl.GetPatch(1366).__Gen_Wrap_10(this, slot);}
            // Linear scan of m_effectedLockSlots; an empty list makes this return false for every
            // slot.
            for (int i = 0; i < m_effectedLockSlots.Count; i++)
            {
                if (m_effectedLockSlots[i] == slot)
                    return true;
            }
            return false;
        }
        [IFix.Core.XID(13587)]
        private void SetLockEffect()
        {
            if (IFix.WrappersManagerImpl.IsPatched(13587)) {IFix.WrappersManagerImpl.GetPatch(13587).__Gen_Wrap_1(this);return;}
            // Marks every currently locked entry as effective. It never clears the flag; only a
            // rebuild of the list through SetReforgeData drops it.
            for (int i = 0; i < m_reforgeDataList.Count; i++)
            {
                if (m_reforgeDataList[i].IsLock)
                    m_reforgeDataList[i].LockIsEffected = true;
            }
        }


        //本次锁定相关方法
        [IFix.Core.XID(1383)]
        public int GetLockSlotsCount()
        {
            if (IFix.WrappersManagerImpl.IsPatched(1383)) {return IFix.WrappersManagerImpl.GetPatch(1383).__Gen_Wrap_88(this);}
            // Counts IsLock entries in the stored list. GetNeedItem uses this count to pick the
            // cost row by lock range.
            int count = 0;
            for (int i = 0; i < m_reforgeDataList.Count; i++)
            {
                if (m_reforgeDataList[i].IsLock)
                {
                    count += 1;
                }
            }
            return count;
        }
        //最大锁定条数
        int m_canMaxLockNum;
        [IFix.Core.XID(1353)]
        private void GetCanMaxLockCount(int itemId)
        {
            if (IFix.WrappersManagerImpl.IsPatched(1353)) {IFix.WrappersManagerImpl.GetPatch(1353).__Gen_Wrap_63(this, itemId);return;}
            // For example, rows for this item with LockNum upper bounds 1 and 3 give 3. An item
            // with no rows keeps the value -1.
            EquipReforge.RowData value = null;
            m_canMaxLockNum = -1;
            for (int i = 0; i < m_equipReforgeTab.Table.Length; i++)
            {
                value = m_equipReforgeTab.Table[i];
                if (value.EquipID == itemId && value.LockNum[1] > m_canMaxLockNum)
                {
                    m_canMaxLockNum = (int)value.LockNum[1];
                }
            }
        }

        //临时的属性增幅
        Dictionary<uint, uint> m_tempAddPercentsDic = new Dictionary<uint, uint>();
        //试洗后的属性增幅
        Dictionary<uint, uint> m_theSameAttrAddPencentTempDic = new Dictionary<uint, uint>();

        /// <summary>
        /// Uid of the equipment chosen in SelectEquip. It stays 0 until a selection succeeds.
        /// </summary>
        ulong m_selectUid;

        /// <summary>
        /// Set only by SetTempPPT, which resets it to 0 before each estimate.
        /// </summary>
        ulong m_tempPPT;

        //装备的洗练后信息
        List<EquipReforgeData> m_reforgeDataList = new List<EquipReforgeData>();
        //试洗信息
        List<EquipReforgeData> m_reforgeTempDataList = new List<EquipReforgeData>();

        /// <summary>
        /// Hash of the class name, used both as ID and as the key for Doc lookups.
        /// </summary>
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XEquipReforgeDoc");

        /// <summary>
        /// Shared static loader that Execute queues the three table loads on.
        /// </summary>
        public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();
        /// <summary>
        /// Static tables shared by every instance; they stay empty until Execute has loaded them.
        /// </summary>
        static EquipAttributeColor m_equipAttrColorTab = new EquipAttributeColor();
        static EquipReforge m_equipReforgeTab = new EquipReforge();
        static EquipAttributeShow m_equipAttrShowTab = new EquipAttributeShow();

        //装备的属性颜色、装备可洗练的表、每个装备ID对应哪些属性show-----------
    }
}
