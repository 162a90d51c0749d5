// Stand-in for the Sdkbox store plug-in, not the plug-in: no store is reachable from here, so every
// purchase answers unpaid. Only a test's own call may put an item in paidItems.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Sdkbox
{
	public class Product
	{
		public string name;
	}

	public class IAP : MonoBehaviour
	{
		public static List<string> paidItems = new List<string>();

		// Wired by the start to the PurchaseHandler's handlers, as the editor's inspector does.
		public Action<Product> onSuccess;
		public Action<Product, string> onFailure;
		public Action<Product> onRestored;
		public Action<string> onRestoreComplete;
		public Action<string> onProductRequestFailure;

		public void purchase(string name)
		{
			Product product = new Product { name = name };
			if (paidItems.Contains(name))
				onSuccess(product);
			else
				onFailure(product, "Not paid: no store is reachable");
		}

		public void restore()
		{
			foreach (string name in paidItems)
				onRestored(new Product { name = name });
			onRestoreComplete("Restore complete");
		}

		public void refresh()
		{
			onProductRequestFailure("No store is reachable");
		}
	}
}
