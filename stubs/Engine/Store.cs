// Plain stand-in for the app store's billing service, not the store's code: it always answers
// that nothing is bought.
using System;

public static class Store
{
	public static void RestorePurchases(Action<string[]> onRestored)
	{
		onRestored(new string[0]);
	}
}
