// Stand-in for the login SDK (Facebook and the platform's account services). No sign-in service is
// reached: no Facebook app is installed on this device; customer service requests are counted.
using XUtliPoolLib;

namespace XMainClient
{
	public class XLoginDocument : XSingleton<XLoginDocument>
	{
		// Times the player asked for the customer service page; no service is reached.
		public int CustomerServiceRequests;

		public bool HasFacebookApp()
		{
			return false;
		}

		public void RequestCustomerService()
		{
			CustomerServiceRequests++;
		}
	}
}
