// Stand-in for the device's platform bridge (the native SDK that the client sends game data to:
// copy to the clipboard, pay, ...). Nothing leaves the process; each call is kept for a caller to
// read, and a payment goes to the billing stand-in.
using System.Collections.Generic;

namespace XUpdater
{
	public class XPlatform
	{
		public readonly List<KeyValuePair<string, string>> Sent = new List<KeyValuePair<string, string>>();

		public readonly XBilling Billing = new XBilling();

		public void SendGameExData(string type, string json)
		{
			Sent.Add(new KeyValuePair<string, string>(type, json));
			if (type == "pay")
			{
				Billing.Pay(json);
			}
		}
	}
}
