/*
 * Two sortable row types for a battle pass screen: reward book entries ordered by level and type,
 * and tasks ordered by status, week and sort id.
 */
using System;
using XUtliPoolLib;
using TALNEVEX;

namespace XMainClient
{
    public class BattlePassBookData : IComparable<BattlePassBookData>
    {
        public uint Id;
        public uint level;
        public BattlePassReward.RowData row;
        public BattlePassType type;
        public bool isempty;
        public bool islock;  //大奖是否是未解锁
        public bool canget;
        /// <summary>
        /// Ascending by level, then by type value; the uint difference wraps before the cast, e.g.
        /// 3-5 becomes -2, which keeps the ascending order for small gaps.
        /// </summary>
        public int CompareTo(BattlePassBookData other)
        {
            if(level != other.level)
            {
                return (int)(level - other.level);
            }

            return (int)type - (int)other.type;
        }
    }

    public class BattlePassTaskData : IComparable<BattlePassTaskData>
    {
        public uint Id;
        public uint status;
        public uint progress;
        public BattlePassTaskTable.RowData row;

        /// <summary>
        /// Status 1 comes first, then 0, then any other status; ties are broken by Week ascending,
        /// then SortID ascending.
        /// </summary>
        public int CompareTo(BattlePassTaskData other)
        {
            if (status != other.status)
            {
                return getorderstatus(status) - getorderstatus(other.status);
            }
            if(row.Week != other.row.Week)  //上周任务 > 本周任务
            {
                return (int)(row.Week - other.row.Week);
            }
            return (int)(row.SortID - other.row.SortID);
        }

        private int getorderstatus(uint status)
        {
            if (status == 1)
            {
                return 0;
            }
            else if (status == 0)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
    }
}
