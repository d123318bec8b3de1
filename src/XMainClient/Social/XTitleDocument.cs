using XUtliPoolLib;

namespace XMainClient
{
	// The titles a role can wear, and how a title is shown.
	public class XTitleDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XTitleDocument");

		// Frames per second of the animated title (and advance) marks.
		public const int TITLE_FRAME_RATE = 10;

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static TitleTable _titleTable = new TitleTable();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/TitleTable", _titleTable, false);
			AsyncLoader.Execute(callback);
		}

		// The title as a label shows it; an unknown title shows nothing.
		public static string GetTitleWithFormat(uint titleID)
		{
			for (int i = 0; i < _titleTable.Table.Length; i++)
			{
				if (_titleTable.Table[i].TitleID == titleID)
				{
					return string.Format(XStringDefineProxy.GetString("TITLE_FORMAT"), _titleTable.Table[i].TitleName);
				}
			}
			return string.Empty;
		}
	}
}
