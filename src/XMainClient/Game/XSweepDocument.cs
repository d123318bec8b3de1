using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	// The sweep: a level already cleared is passed at once (the direct pass, asked for by its scene),
	// and the server answers how many abyss runs the player has left.
	public class XSweepDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XSweepDocument");

		public uint AbyssLeftCount { get; private set; }

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public void GetDirectResult(directpassRes oRes)
		{
			if (oRes.result != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.result, "fece00");
				return;
			}
			AbyssLeftCount = oRes.abyssleftcount;
		}
	}
}
