// Stand-in for the store's billing that the platform SDK pays through: no store is reached and no
// money moves. Each payment asked for is kept with the store's answer, which is unpaid; only a
// test's own call may set PayAnswer otherwise.
using System.Collections.Generic;

namespace XUpdater
{
	public class XBilling
	{
		public class Payment
		{
			// The order as the game sent it (the platform's "pay" data).
			public string Order;

			public bool Paid;
		}

		public bool PayAnswer;

		public readonly List<Payment> Payments = new List<Payment>();

		public bool Pay(string order)
		{
			Payments.Add(new Payment { Order = order, Paid = PayAnswer });
			return PayAnswer;
		}
	}
}
