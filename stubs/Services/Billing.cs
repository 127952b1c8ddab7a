// Stand-in for the store's billing service (in-app purchases such as "noads", and restoring them): every
// purchase answers unpaid and a restore finds nothing, unless a test has set a purchase with SetPurchased.
using System;
using System.Collections.Generic;

namespace StandIns.Services
{
	public static class Billing
	{
		static readonly List<string> purchased = new List<string>();

		/// <summary>For tests only: marks the product as paid, so buying and restoring report it.</summary>
		public static void SetPurchased(string product)
		{
			if (!purchased.Contains(product))
			{
				purchased.Add(product);
			}
		}

		/// <summary>For tests only: forgets every purchase set by SetPurchased.</summary>
		public static void Clear()
		{
			purchased.Clear();
		}

		public static bool IsPurchased(string product)
		{
			return purchased.Contains(product);
		}

		/// <summary>Answers whether the product is paid: false unless a test has set it.</summary>
		public static void Purchase(string product, Action<bool> onResult)
		{
			onResult(IsPurchased(product));
		}

		/// <summary>Answers the paid products that can be restored: none unless a test has set them.</summary>
		public static void Restore(Action<string[]> onResult)
		{
			onResult(purchased.ToArray());
		}
	}
}
