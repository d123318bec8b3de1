using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	// Recharge (buying diamonds with money) through the platform's payment, and the VIP marks.
	public class XRechargeDocument : XDocComponent
	{
		// The overseas "extra package": a recharge also gives points, counted per week.
		public class ExPackageInfo
		{
			public uint weekPoint;
		}

		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XRechargeDocument");

		public static bool IsExPackageUsed;

		public ExPackageInfo mExPackageInfo = new ExPackageInfo();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		// The VIP mark after a role's name; none below VIP 1.
		public static string GetVIPIconString(uint vip)
		{
			if (vip == 0U)
			{
				return string.Empty;
			}
			return " " + string.Format(XStringDefineProxy.GetString("VIP_NAME_MARK"), vip);
		}

		// Asks the platform to pay `price` for the goods `paramID`; what is bought comes from the
		// server once the platform says it is paid.
		public void SDKRecharge(int price, string paramID, PayParamType type)
		{
			string json = string.Format("{{\"price\":{0},\"paramID\":\"{1}\",\"type\":{2}}}", price, paramID, (int)type);
			XSingleton<XUpdater.XUpdater>.singleton.XPlatform.SendGameExData("pay", json);
		}

		// A limited gift bought with money: the same payment, for the gift's goods.
		public void XIAPBuyLimitGift(string paramID, int price)
		{
			SDKRecharge(price, paramID, PayParamType.PAY_PARAM_LIST);
		}
	}
}
