using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	// The super risk adventure: the chest the server rolls when the player refreshes it, and how many
	// times it has been refreshed.
	public class XSuperRiskDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XSuperRiskDocument");

		public int ChestID { get; private set; }

		public int RefreshTimes { get; private set; }

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static XSuperRiskDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XSuperRiskDocument>(uuID);
			}
		}

		public void OnReqRefreshChestBack(RefreshRiskChestRes oRes)
		{
			if (oRes.Error != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.Error, "fece00");
				return;
			}
			ChestID = oRes.ChestID;
			RefreshTimes = oRes.Times;
		}
	}
}
