// Stand-in for the login SDK (Facebook and the platform's account services). No sign-in service is
// reached: no Facebook app is installed on this device, and a customer service request goes nowhere.
using XUtliPoolLib;

namespace XMainClient
{
	public class XLoginDocument : XSingleton<XLoginDocument>
	{
		public bool HasFacebookApp()
		{
			return false;
		}

		public void RequestCustomerService()
		{
		}
	}
}
