// Stand-in for the device's platform bridge (the native SDK that the client sends game data to:
// copy to the clipboard, pay, ...). Nothing leaves the process: a payment goes to the billing
// stand-in, the other calls go nowhere.

namespace XUpdater
{
	public class XPlatform
	{
		public readonly XBilling Billing = new XBilling();

		public void SendGameExData(string type, string json)
		{
			if (type == "pay")
			{
				Billing.Pay(json);
			}
		}
	}
}
