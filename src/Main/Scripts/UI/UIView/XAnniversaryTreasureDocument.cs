/*
 * Holds the client-side state of a treasure-hunt activity and passes it to an
 * XAnniversaryTreasureView whenever that view is visible. The static Execute queues four tables
 * for async loading, and the lookups and InitServerData read those tables, so loading must finish
 * before they run. Server data arrives in several ways: InitServerData builds the board line by
 * line in a shuffled order, SyncItemData updates remaining counts on that board, and RefreshRank,
 * RefreshRecord and RefreshRewardData fill the rankings, draw logs and draw results.
 * TreasureHuntOper sends operation requests to the server, and the board list and current round
 * are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;
using UnityEngine;

namespace XMainClient
{
    /// <summary>
    /// One board slot; current is set only by SyncItemData, and random is only a shuffle key used
    /// while InitServerData sorts a line.
    /// </summary>
    public class TreasureBasedata
    {
        public int id;
        public int itemid;      //奖励物品id
        public int itemcount;   //奖励物品数量
        public int line;        //所在横线ID
        public int total;       //总共
        public int current;     //还剩多少
        public int random;      //随机排序
    }

    public class TreasureRankData
    {
        public uint count;
        public ulong roleID;
        public int rank;
        public string name;
    }

    public class TreasureRecordData
    {
        public string name;
        public uint itemid;
        public uint itemcount;
        public bool isbig;
    }

    public class TreasureRewardData
    {
        public uint id;
        public bool isbig;
    }

    internal class XAnniversaryTreasureDocument : XDocComponent
    {
        /// <summary>
        /// Scratch list reused for each line in InitServerData; it is cleared at the start of every
        /// line and holds the slots with their shuffle keys before sorting.
        /// </summary>
        List<TreasureBasedata> templist = new List<TreasureBasedata>();  //生成随机一排之前的list
        /// <summary>
        /// Static board shared by all instances: slots are grouped by line in the server's line
        /// order, each line shuffled, and SyncItemData finds entries here by id.
        /// </summary>
        public static List<TreasureBasedata> list = new List<TreasureBasedata>();
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XAnniversaryTreasureDocument");
        public override uint ID
        {
            get
            {
                return uuID;
            }
        }
        private List<TreasureRankData> m_TodayRanklist = new List<TreasureRankData>();
        private List<TreasureRankData> m_TotalRanklist = new List<TreasureRankData>();
        private List<TreasureRecordData> m_Recordlist = new List<TreasureRecordData>();
        private List<TreasureRecordData> m_BigRecordlist = new List<TreasureRecordData>();
        private List<TreasureRewardData> m_Rewardlist = new List<TreasureRewardData>();
        private TreasureRankData m_MyRankInfo = new TreasureRankData();
        public TreasureRankData MyRankInfo
        {
            get { return m_MyRankInfo; }
        }
        public List<TreasureRankData> TodayRanklist
        {
            get { return m_TodayRanklist; }
        }
        public List<TreasureRankData> TotalRanklist
        {
            get { return m_TotalRanklist; }
        }
        public List<TreasureRecordData> Recordlist
        {
            get { return m_Recordlist; }
        }
        public List<TreasureRecordData> BigRecordlist
        {
            get { return m_BigRecordlist; }
        }
        public List<TreasureRewardData> Rewardlist
        {
            get { return m_Rewardlist; }
        }

        public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();
        static TreasuresTable m_TreasuresTable = new TreasuresTable();
        static TreasuresItem m_TreasuresItem = new TreasuresItem();
        static TreasureRankReward m_TreasureRankReward = new TreasureRankReward();
        static PayTreasureTable m_PayTreasureTable = new PayTreasureTable();
        /// <summary>
        /// Queues the four static tables on the shared loader and starts it; callback is handed to
        /// the loader unchanged.
        /// </summary>
        public static void Execute(OnLoadedCallback callback = null)
        {
            AsyncLoader.AddTask("Table/TreasuresTable", m_TreasuresTable, false);
            AsyncLoader.AddTask("Table/TreasuresItem", m_TreasuresItem, false);
            AsyncLoader.AddTask("Table/TreasureRankReward", m_TreasureRankReward, false);
            AsyncLoader.AddTask("Table/PayTreasure", m_PayTreasureTable, false);
            AsyncLoader.Execute(callback);
        }

        public XAnniversaryTreasureView View;
        public bool ShowRewardItem = false;
        public bool isChest = false;   //是否是宝箱
        public uint Chestitemid = 0;     //宝箱道具的id
        public uint Chestitemcount = 0;  //宝箱数量
        public static uint m_CurrentReward = 0;  //当前轮数
        public uint LeftTime = 0;        //剩余时间
        public bool RedPoint = false;

        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
        }

        public TreasuresItem.RowData GetTreasuresItemDataByID(int id)
        {
            return m_TreasuresItem.GetByID(id);
        }

        /// <summary>
        /// Returns the first row whose type matches and whose inclusive range rank[0]..rank[1]
        /// holds rank, e.g. a row with {4,10} matches ranks 4 to 10; null if none match. Each row's
        /// rank needs at least two entries.
        /// </summary>
        public TreasureRankReward.RowData GetTreasueRankReward(int type, int rank)
        {
            for (int i = 0; i < m_TreasureRankReward.Table.Length; i++)
            {
                TreasureRankReward.RowData rewardRow = m_TreasureRankReward.Table[i];
                if (type == (int)rewardRow.type && (int)rewardRow.rank[0] <= rank && rank <= (int)rewardRow.rank[1])
                {
                    return rewardRow;
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the static board from scratch, and each reward line's index i becomes the
        /// slot's line. Every slot id must exist in TreasuresItem, because the row is used without
        /// a null check.
        /// </summary>
        public void InitServerData(uint current, List<TreasuresLines> reward) //初始化服务器数据
        {
            m_CurrentReward = current;
            list.Clear();
            for (int i = 0; i < reward.Count; i++)
            {
                templist.Clear();
                for (int j = 0; j < reward[i].line.Count; j++)
                {
                    TreasuresItemBrief itembrief = reward[i].line[j];
                    TreasureBasedata basedata = new TreasureBasedata();
                    TreasuresItem.RowData itemrow = m_TreasuresItem.GetByID((int)itembrief.id);
                    basedata.id = (int)itembrief.id;
                    basedata.itemid = itemrow.ItemID;
                    basedata.itemcount = itemrow.ItemCount;
                    basedata.total = itemrow.Count;
                    basedata.line = i;
                    // Random key from RandomInt(0, 10); List.Sort is not stable, so slots with
                    // equal keys end up in no fixed order.
                    basedata.random = XSingleton<XCommon>.singleton.RandomInt(0, 10);
                    templist.Add(basedata);
                }
                templist.Sort(CompareBaseData);

                // Copies the sorted slots into fresh objects, so entries in list keep no random
                // key and start with current at 0 until SyncItemData runs.
                for (int j = 0; j < templist.Count; j++)
                {
                    TreasureBasedata data = templist[j];
                    TreasureBasedata basedata = new TreasureBasedata();
                    TreasuresItem.RowData itemrow = m_TreasuresItem.GetByID(data.id);
                    basedata.id = data.id;
                    basedata.itemid = itemrow.ItemID;
                    basedata.itemcount = itemrow.ItemCount;
                    basedata.total = itemrow.Count;
                    basedata.line = i;
                    list.Add(basedata);
                }
            }
            if (View != null && View.IsVisible())
            {
                View.RefreshUI((int)m_CurrentReward, list);
            }
        }

        /// <summary>
        /// Plain subtraction is enough here because the keys are small and cannot overflow.
        /// </summary>
        private int CompareBaseData(TreasureBasedata x, TreasureBasedata y)
        {
            return x.random - y.random;
        }

        /// <summary>
        /// With isrefresh set, this only asks the view to refresh; LeftTime, the round and the
        /// counts stay as they are.
        /// </summary>
        public void SyncItemData(uint current, uint resettime, List<TreasuresLines> reward, bool isrefresh)
        {
            if (isrefresh)  //刷新物品
            {
                if (View != null && View.IsVisible())
                {
                    View.RefreshData();
                }
            }
            else
            {
                LeftTime = resettime;
                m_CurrentReward = current;
                // Every list entry with a matching id is updated, and ids that are not on the
                // board are ignored.
                for (int i = 0; i < reward.Count; i++)
                {
                    for (int j = 0; j < reward[i].line.Count; j++)
                    {
                        for (int k = 0; k < list.Count; k++)
                        {
                            if (list[k].id == reward[i].line[j].id)
                            {
                                // Remaining count is total minus used, e.g. total 5 and used 2
                                // give current 3.
                                list[k].current = list[k].total - (int)reward[i].line[j].used;
                            }
                        }
                    }
                }
                if (View != null && View.IsVisible())
                {
                    View.QuickRefreshUI((int)m_CurrentReward, resettime, list);
                }
            }
        }
        public void RefreshRank(ClientQueryRankListRes oRes)
        {
            // On an error or a null rank list, the method returns before clearing, so the previous
            // rankings stay.
            if (oRes.ErrorCode != ErrorCode.ERR_SUCCESS)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.ErrorCode, "fece00");
                return;
            }
            if (oRes.RankList == null)
            {
                return;
            }
            // Both lists are cleared even though one response fills only one of them, so the other
            // list ends up empty.
            m_TodayRanklist.Clear();
            m_TotalRanklist.Clear();
            if (oRes.RoleRankData != null)
            {
                // The stored rank is the server Rank plus one, so a server Rank of 0 becomes 1.
                m_MyRankInfo = TurnServerRankData(oRes.RoleRankData, (int)oRes.RoleRankData.Rank + 1);
            }
            else
            {
                m_MyRankInfo = null;
            }
            
            // Ranks come from list position starting at 1; the ActivityTreasure type fills the
            // today list, and any other type fills the total list.
            for (int i = 0; i < oRes.RankList.RankData.Count; i++)
            {
                if (oRes.RankType == (uint)TALNEVEX.RankeType.ActivityTreasure)
                {
                    m_TodayRanklist.Add(TurnServerRankData(oRes.RankList.RankData[i], i + 1));
                }
                else
                {
                    m_TotalRanklist.Add(TurnServerRankData(oRes.RankList.RankData[i], i + 1));
                }
            }
            if (View != null && View.IsVisible())
            {
                View.RefreshRankUI((RankeType)oRes.RankType);
            }
        }

        public void RefreshRecord(List<TreasRcd> record, uint op)
        {
            if(record == null)
            {
                return;
            }
            // Both logs are cleared whatever op is, so the log that op does not select is left
            // empty.
            m_Recordlist.Clear();
            m_BigRecordlist.Clear();
            // Walks backwards, so the server's last record ends up first.
            for (int i = record.Count - 1; i >= 0; i--)
            {
                // op 1 fills the player log, and any other value fills the big-prize log.
                if(op == 1)  //玩家
                {
                    m_Recordlist.Add(TurnServerRewordData(record[i]));
                }
                else  //大奖
                {
                    m_BigRecordlist.Add(TurnServerRewordData(record[i]));
                }
            }
            if (View != null && View.IsVisible())
            {
                View.RefreshRewardUI(op);
            }
        }

        public void RefreshRewardData(List<uint> ids, List<bool> isbig)
        {
            m_Rewardlist.Clear();
            // Pairs ids[i] with isbig[i], so isbig needs at least as many entries as ids.
            for (int i = 0; i < ids.Count; i++)
            {
                TreasureRewardData data = new TreasureRewardData();
                data.id = ids[i];
                data.isbig = isbig[i];
                m_Rewardlist.Add(data);
            }
            if (View != null && View.IsVisible())
            {
                View.ShowResultUI(m_Rewardlist);
            }
        }

        private TreasureRankData TurnServerRankData(RankData data, int rank)
        {
            return new TreasureRankData
            {
                roleID = data.RoleId,
                name = data.RoleName,
                count = data.flowercount,
                rank = rank,
            };
        }

        private TreasureRecordData TurnServerRewordData(TreasRcd record)
        {
            return new TreasureRecordData
            {
                name = record.rolename,
                itemid = record.itemid,
                itemcount = record.itemcount,
                isbig = record.isprize,
            };
        }

        public PayTreasureTable PayTable
        {
            get
            {
                return m_PayTreasureTable;
            }
        }

        public void TreasureHuntOper(uint op)
        {
            // For the remind-one operation, ShowRewardItem is set before the send and is not reset
            // here.
            if(op == (uint)TALNEVEX.TreasureHuntOper.TREASUREOPER_REMINDONE)  //提示1个道具
            {
                ShowRewardItem = true;
            }
            RpcC2M_TreasureHuntOper rpc = new RpcC2M_TreasureHuntOper();
            rpc.oArg.op = op;
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        /// <summary>
        /// The hint reaches the view only while it is visible; otherwise it is dropped.
        /// </summary>
        public void ReMindOneLight(uint id)   //提示一个可以点亮的位置
        {
            if (View != null && View.IsVisible())
            {
                View.ReMindOneLight((int)id);
            }
        }
    }
}
