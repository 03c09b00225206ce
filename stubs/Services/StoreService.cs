// Stand-in for the billing service: the store answers unpaid (a purchase fails, a restore finds nothing).
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	// A test may set Paid so that the store takes payment.
	public static class StoreService
	{
		// Tests only: the store takes payment. Off by default and after EngineHost.Reset.
		public static bool Paid;

		static readonly List<string> sBought = new List<string>();

		public static void Purchase(string productId, Action<bool> callback)
		{
			EngineHost.Out.WriteLine("store: purchase " + productId + (Paid ? " paid" : " unpaid"));
			if (Paid && !sBought.Contains(productId))
				sBought.Add(productId);
			callback?.Invoke(Paid);
		}

		public static void Restore(Action<string[]> callback)
		{
			EngineHost.Out.WriteLine("store: restore");
			callback?.Invoke(Paid ? sBought.ToArray() : new string[0]);
		}

		internal static void ResetState()
		{
			Paid = false;
			sBought.Clear();
		}
	}
}
