// Stand-in for SIS, the store's billing plug-in (a billing service, not rebuilt here). It answers
// unpaid: nothing is ever bought through it.
using System;

namespace SIS
{
	public static class IAPManager
	{
		public static event Action<string> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;

		/// <summary>Set only by a test's own call, to have the store answer paid.</summary>
		public static bool paidInTest;

		public static void PurchaseProduct(string id)
		{
			Console.WriteLine("store: buy " + id + (paidInTest ? ": paid" : ": refused, not paid"));
			if (paidInTest)
				purchaseSucceededEvent?.Invoke(id);
			else
				purchaseFailedEvent?.Invoke("not paid");
		}
	}

	public static class DBManager
	{
		public static bool isPurchased(string id)
		{
			Console.WriteLine("store: " + id + " is not purchased");
			return false;
		}
	}
}
