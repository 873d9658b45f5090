// Stand-in for the Google Play billing plug-in: the cross-store IAP front, over GoogleIAB.
// Callbacks run at once.
using System;

namespace Prime31
{
	public static class IAP
	{
		public static void init(string androidPublicKey)
		{
			GoogleIAB.SetUp(androidPublicKey);
		}

		/// <summary>
		/// Calls back once for each product still owned; nothing before billing is set up.
		/// </summary>
		public static void restoreCompletedTransactions(Action<string> completionHandler)
		{
			foreach(string productId in GoogleIAB.Owned())
			{
				if(completionHandler != null)
					completionHandler(productId);
			}
		}

		public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
		{
			Purchase(productId, false, completionHandler);
		}

		public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler)
		{
			Purchase(productId, true, completionHandler);
		}

		static void Purchase(string productId, bool isNonConsumable, Action<bool, string> completionHandler)
		{
			string error = GoogleIAB.Purchase(productId, isNonConsumable);
			if(completionHandler != null)
				completionHandler(error == null, error);
		}
	}
}
