/*
 * Plain data holder for one reforge attribute row: its attribute id, current value and cap, bonus
 * percent and quality, lock flags, and a color tag.
 */
using System;

namespace XMainClient
{
    public class EquipReforgeData
    {
        public uint Type;
        public uint Slot;
        public uint Quality;
        public uint AttrId;
        public uint AttrValue;
        public uint MaxValue;
        public float AddPercent;
        public bool IsLock;
        public bool LockIsEffected;
        public uint AddQuality;
        public string Color = string.Empty;
    }
}
