/*
 * Holds the rows of one inheritance tab as EquipInheritTuple objects. UpdateRedPoint refreshes
 * every tuple for a level and records whether any of them is flagged; Get returns the tuples whose
 * level range contains the player's current level, with flagged ones first.
 */
using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
    public class EquipInheritSuit
    {
        public string TabName = string.Empty;
        public uint TabType;

        private bool m_redPoint;
        private List<EquipInheritTuple> m_itemRows;

        public bool HadRedPoint
        {
            get { return m_redPoint; }
        }

        public List<EquipInheritTuple> ItemRows
        {
            get { return m_itemRows; }
        }

        public EquipInheritSuit()
        {
            m_itemRows = new List<EquipInheritTuple>();
        }

        public void Add(InheritgradingTable.RowData row)
        {
            m_itemRows.Add(new EquipInheritTuple(row));
        }
        /// <summary>
        /// Reused buffer: each Get call clears and refills it and returns this same list, so a list
        /// kept from an earlier call changes too.
        /// </summary>
        private List<EquipInheritTuple> m_temp = new List<EquipInheritTuple>();
        public List<EquipInheritTuple> Get()
        {
            m_temp.Clear();

            // Falls back to level 0 when there is no player data, so only rows whose range starts
            // at 0 pass.
            uint curLevel = 0;

            if (XSingleton<XAttributeMgr>.singleton.XPlayerData != null)
                curLevel = XSingleton<XAttributeMgr>.singleton.XPlayerData.Level;

            for (int i = 0; i < m_itemRows.Count; i++)
            {
                if (m_itemRows[i].LevelIsFit(curLevel) == true)
                {
                    m_temp.Add(m_itemRows[i]);
                }
            }
            
            // Moves flagged tuples ahead of unflagged ones by swapping. Example: flags [off, on,
            // on] become [on, off, on] at i=0, then [on, on, off] at i=1.
            for (int i = 0; i < m_temp.Count - 1; i++)
            {
                for (int j = i; j < m_temp.Count; j++)
                {
                    if (m_temp[i].RedPoint == false && m_temp[j].RedPoint == true)
                    {
                        var tmp = m_temp[j];
                        m_temp[j] = m_temp[i];
                        m_temp[i] = tmp;
                    }
                }
            }

            return m_temp;
        }

        public void UpdateRedPoint(uint curLevel)
        {
            m_redPoint = false;

            for (int i = 0; i < m_itemRows.Count; i++)
            {
                m_itemRows[i].UpdateRedPoint(curLevel);
                m_redPoint |= m_itemRows[i].RedPoint;
            }
        }
    }
}
