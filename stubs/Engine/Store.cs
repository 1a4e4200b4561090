// Plain stand-in for the app store's billing service, not the store's code: it answers that
// nothing is bought. Only a test's own call to SetOwnedForTest may say otherwise.
using System;

public static class Store
{
	static string[] owned = new string[0];

	public static void RestorePurchases(Action<string[]> onRestored)
	{
		onRestored(owned);
	}

	public static void SetOwnedForTest(params string[] productIds)
	{
		owned = productIds;
	}
}
