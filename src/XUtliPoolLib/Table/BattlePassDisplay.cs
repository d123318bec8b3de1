namespace XUtliPoolLib
{
	// Table/BattlePassDisplay: the outfits that the battle pass book shows on the player's avatar per
	// season: the fashion items (DisplaySlot), and the avatar's angle x|y|z then scale x|y|z.
	public class BattlePassDisplay : CVSReader
	{
		public class RowData
		{
			public uint Season;
			public string DisplayName;
			public uint[] DisplaySlot;
			public float[] DisplayAngle;
		}

		public RowData[] Table = new RowData[0];
	}
}
