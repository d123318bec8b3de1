using XUtliPoolLib;

namespace XMainClient
{
	// The dungeons a team goes to (expeditions), from Table/DNExpedition.
	public class XExpeditionDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XExpeditionDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static ExpeditionTable _expeditionTable = new ExpeditionTable();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/DNExpedition", _expeditionTable, false);
			AsyncLoader.Execute(callback);
		}

		// The callers hold the ids as int or uint; an unknown id gives null.
		public ExpeditionTable.RowData GetExpeditionDataByID(long id)
		{
			return _expeditionTable.GetByDNExpeditionID((int)id);
		}
	}
}
