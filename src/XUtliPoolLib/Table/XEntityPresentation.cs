using System.Collections.Generic;

namespace XUtliPoolLib
{
	// Table/XEntityPresentation: how an entity looks: its head icon, its size in the UI, its skills'
	// folder and the animation clips it plays.
	public class XEntityPresentation : CVSReader
	{
		public class RowData
		{
			public uint PresentID;
			public string Avatar;
			public string Atlas;
			public float UIAvatarScale;
			public string SkillLocation;
			public string Idle;
			public string FishingIdle;
			public string FishingCast;
			public string FishingWait;
			public string FishingPull;
			public string FishingWin;
			public string Disappear;
		}

		public RowData[] Table = new RowData[0];

		private readonly Dictionary<uint, RowData> _byID = new Dictionary<uint, RowData>();

		protected override void OnLoaded()
		{
			_byID.Clear();
			for (int i = 0; i < Table.Length; i++)
			{
				_byID[Table[i].PresentID] = Table[i];
			}
		}

		public RowData GetByPresentID(uint presentID)
		{
			RowData row;
			_byID.TryGetValue(presentID, out row);
			return row;
		}
	}
}
