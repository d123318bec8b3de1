namespace XUtliPoolLib
{
	// Table/BattlePassReward: the battle pass book's level rewards per season. Type is the pass that
	// the row is for (BattlePassType: 0 free, 1 gold); SpecialReward 1 marks a big reward, shown
	// beside the book; IsFx, a reward drawn with an effect.
	public class BattlePassReward : CVSReader
	{
		public class RowData
		{
			public uint ID;
			public uint Season;
			public uint Level;
			public uint Type;
			public SeqListRef<uint> Reward;
			public uint SpecialReward;
			public uint IsFx;
		}

		public RowData[] Table = new RowData[0];
	}
}
