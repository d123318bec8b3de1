using XUtliPoolLib;

namespace XMainClient
{
	// The pets (mounts): the model a pet shows with, from its row in Table/PetInfo.
	public class XPetDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XPetDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static PetInfoTable m_PetInfo = new PetInfoTable();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/PetInfo", m_PetInfo, false);
			AsyncLoader.Execute(callback);
		}

		// The present (model) of a pet; 0 for a pet no row names.
		public static uint GetPresentID(ulong petID)
		{
			for (int i = 0; i < m_PetInfo.Table.Length; i++)
			{
				if (m_PetInfo.Table[i].ID == petID)
				{
					return m_PetInfo.Table[i].presentID;
				}
			}
			return 0U;
		}
	}
}
