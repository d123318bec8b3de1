namespace XUtliPoolLib
{
	// Table/ProfSkill: each profession's name and head icons.
	public class ProfSkillTable : CVSReader
	{
		public class RowData
		{
			public int ProfID;
			public string ProfName;
			public string ProfHeadIcon;
			public string ProfHeadIcon2;
			public string ProfIcon;
			public string ProIconAtlas;
		}

		/// <summary>
		/// Empty, not null, until it is read.
		/// </summary>
		public RowData[] Table = new RowData[0];
	}
}
