using XUtliPoolLib;

namespace XMainClient
{
	// A buff on an entity: its row of the buff table, and the time it has left.
	public class XBuff
	{
		public BuffTable.RowData BuffInfo { get; private set; }

		public float LeftTime;

		public UIBuffInfo UIBuff { get; private set; }

		public XBuff(BuffTable.RowData info)
		{
			BuffInfo = info;
			UIBuff = new UIBuffInfo();
			UIBuff.buffID = (uint)info.BuffID;
			UIBuff.buffLevel = (uint)info.BuffLevel;
			LeftTime = info.BuffDuration;
		}

		public bool IsStateOn(XBuffType state)
		{
			if (BuffInfo.BuffState == null)
			{
				return false;
			}
			for (int i = 0; i < BuffInfo.BuffState.Length; i++)
			{
				if (BuffInfo.BuffState[i] == (int)state)
				{
					return true;
				}
			}
			return false;
		}
	}
}
