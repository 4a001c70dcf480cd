// Stand-in for the store's in-app billing: every purchase answers "not paid", printing
// `purchase: <product> not paid`; only a test may set paid_by_test to make it pay.
using System;

namespace UnityEngine.Purchasing
{
	public static class Billing
	{
		public static bool paid_by_test;

		public static void Buy(string product, Action<bool> result)
		{
			Console.WriteLine("purchase: " + product + (paid_by_test ? " paid" : " not paid"));
			result(paid_by_test);
		}
	}
}
