/*
 * Files InheritgradingTable rows first by FitProf and then into the EquipInheritSuit whose TabType
 * matches the row's InheritType, creating either level on first use. Get reads one profession's
 * suits and appends the suits filed under profession 0, which are shared by every profession.
 */
using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
    public class EquipInheritData
    {
        private const uint CommonProf = 0;

        public string TabName = string.Empty;
        public uint TabType;
        public bool HadRedPoint = false;
        private Dictionary<uint, List<EquipInheritSuit>> m_suits;

        public EquipInheritData()
        {
            m_suits = new Dictionary<uint, List<EquipInheritSuit>>();
        }
        
        public void Add(InheritgradingTable.RowData row)
        {
            if (m_suits.ContainsKey(row.FitProf) == true)
            {
                bool isContains = false;
                List<EquipInheritSuit> suits = m_suits[row.FitProf];
                for (int i = 0; i < suits.Count; i++)
                {
                    if (suits[i].TabType == row.InheritType)
                    {
                        isContains = true;
                        suits[i].Add(row);
                        break;
                    }
                }

                if (isContains == false)
                {
                    EquipInheritSuit suit = new EquipInheritSuit();

                    suit.TabType = row.InheritType;
                    suit.Add(row);
                    // The suit's tab name comes from the row that created it; later rows of the
                    // same type do not change it.
                    suit.TabName = XEquipInheritDoc.GetInheritSecondTabName(row);
                    suits.Add(suit);
                }
            }
            else
            {
                List<EquipInheritSuit> suits = new List<EquipInheritSuit>();
                EquipInheritSuit suit = new EquipInheritSuit();

                suit.TabType = row.InheritType;
                suit.Add(row);
                suit.TabName = XEquipInheritDoc.GetInheritSecondTabName(row);
                suits.Add(suit);
                m_suits.Add(row.FitProf, suits);
            }
        }
        
        /// <summary>
        /// Returns null when neither prof nor profession 0 has suits. Example: prof 2 with [A] and
        /// profession 0 with [C] yields a new list [A, C].
        /// </summary>
        public List<EquipInheritSuit> Get(uint prof)
        {
            List<EquipInheritSuit> list = null;
            
            if (m_suits.ContainsKey(prof) == true)
            {
                list = m_suits[prof];
            }

            if (prof != CommonProf && m_suits.ContainsKey(CommonProf) == true)
            {
                if (list != null)
                {
                    // Copies before appending so the stored list for prof is not extended on every
                    // call.
                    list = new List<EquipInheritSuit>(list);
                    list.AddRange(m_suits[CommonProf]);
                }
                else
                {
                    // Here the stored profession 0 list itself is returned, so a caller that
                    // changes it changes the index.
                    list = m_suits[CommonProf];
                }
            }

            return list;
        }
    }
}
