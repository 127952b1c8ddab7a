using System;
using UnityEngine;
using Telretor.Platform;
using StandIns.Services;

namespace Telretor.Controllers
{
	/// <summary>
	/// Base of the game's controller: the one object that runs the application. It pauses and resumes the
	/// game (the pause and resume hooks), answers the queries that analytics reports (screen name, currency,
	/// play time, sessions) and runs the platform flows that the process popup drives: the promotion, buying
	/// a product, and restoring purchases.
	/// </summary>
	public class Controller : Node
	{
		public enum EPromotion
		{
			NONE,
			YES
		}

		public enum EPurchase
		{
			NONE,
			ERROR,
			UNAVAILABLE,
			RECEIPT,
			OWNED,
			INITIALIZING,
			RESTORING,
			RESTORED
		}

		public enum EShare
		{
			ERROR,
			FAILED,
			CHOOSE,
			SHARED
		}

		/// <summary>A product on sale: its store id and the text that shows whether it was added.</summary>
		[Serializable]
		public class Product
		{
			public string sku;
			public Telretor.Entities.Text result;
		}

		/// <summary>The product bought when no product is listed.</summary>
		public const string NoAds = "noads";

		// Texts of the restore notices.
		public static string RestoreProcessing = "Restoring purchases";
		public static string RestoreComplete = "Purchases restored";
		public static string RestoreHint = "Restored purchases apply at once";

		static Controller instance;

		/// <summary>The application's one controller.</summary>
		public static Controller Instance
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<Controller>();
				}

				return instance;
			}
		}

		/// <summary>Where notices are shown: the controller's node.</summary>
		public static Node Popup
		{
			get { return Instance; }
		}

		/// <summary>YES once the promotion has been displayed.</summary>
		[HideInInspector]
		public EPromotion promotion;

		[Header("Controller products")]
		public Product[] products = new Product[0];

		bool paused;

		/// <summary>Title of the purchase notices.</summary>
		public static string ProcessHintMessage()
		{
			return "Purchases";
		}

		/// <summary>Closes the notice that a platform flow left open: notices are printed lines, so nothing stays open.</summary>
		public static void Hide()
		{
		}

		protected override void OnStart()
		{
			instance = this;
			base.OnStart();
		}

		/// <summary>Pauses the game once: the pause hook runs, and IsPause is true until Resume.</summary>
		public void Pause()
		{
			if (paused)
			{
				return;
			}

			paused = true;
			__ne5fd06fed88a3646416a8d85();
		}

		/// <summary>Resumes a paused game: the resume hook runs.</summary>
		public void Resume()
		{
			if (!paused)
			{
				return;
			}

			paused = false;
			__n9096e8a0b7656588105d69c8();
		}

		public bool IsPause()
		{
			return paused;
		}

		/// <summary>Pause hook.</summary>
		protected virtual void __ne5fd06fed88a3646416a8d85()
		{
		}

		/// <summary>Resume hook.</summary>
		protected virtual void __n9096e8a0b7656588105d69c8()
		{
		}

		protected virtual void __n569094e0401d0517ba7e08e8()
		{
		}

		protected virtual void __nec5377058ddb9afa579ca112()
		{
		}

		protected virtual void __nc48bcc2a644367fcb7cee865()
		{
		}

		public virtual Camera GetCamera()
		{
			return Camera.main;
		}

		public virtual float GetWidth()
		{
			return Settings.GetDesignResolutionWidth();
		}

		public virtual float GetHeight()
		{
			return Settings.GetDesignResolutionHeight();
		}

		// Queries reported to analytics.

		public virtual string GetScreenName()
		{
			return string.Empty;
		}

		public virtual string __n8753ed684b12aa8b32933fe3()
		{
			return string.Empty;
		}

		public virtual int GetBeginCurrency()
		{
			return 0;
		}

		public virtual int GetCurrency()
		{
			return 0;
		}

		public virtual int GetPlayTime()
		{
			return 0;
		}

		public virtual int GetSessionCount()
		{
			return 0;
		}

		public virtual void __n68d7aa22da06477df9991c97(string value)
		{
		}

		// Purchases.

		/// <summary>A product was bought.</summary>
		public virtual void OnPurchaseReady(string product)
		{
		}

		/// <summary>A product bought before was restored.</summary>
		public virtual void OnPurchaseRestore(string product)
		{
		}

		/// <summary>Displays the promotion: from then on promotion is YES; reports true on the next frame.</summary>
		public void Display(Action<bool> onResult)
		{
			promotion = EPromotion.YES;
			Dispatcher.Later(()=> onResult(true));
		}

		/// <summary>
		/// Buys the product on sale (the first one listed): reports NONE, true and its id when it is paid
		/// (OnPurchaseReady runs first), or ERROR, false and its id when it is not.
		/// </summary>
		public void Display(Action<EPurchase, bool, string> onResult)
		{
			string sku = GetProduct();

			Billing.Purchase(sku, (paid)=> {
				if (paid)
				{
					OnPurchaseReady(sku);
					onResult(EPurchase.NONE, true, sku);
				}
				else
				{
					onResult(EPurchase.ERROR, false, sku);
				}
			});
		}

		/// <summary>Reports the receipt of the product on sale: OWNED when it is paid, NONE when not.</summary>
		public void Display(Action<EPurchase> onResult)
		{
			onResult(Billing.IsPurchased(GetProduct()) ? EPurchase.OWNED : EPurchase.NONE);
		}

		/// <summary>
		/// Restores the purchases: OnPurchaseRestore runs for each paid product, then it reports NONE and
		/// RESTORED.
		/// </summary>
		public void Display(Action<EPurchase, EPurchase> onResult)
		{
			Billing.Restore((restored)=> {
				foreach (var product in restored)
				{
					OnPurchaseRestore(product);
				}

				onResult(EPurchase.NONE, EPurchase.RESTORED);
			});
		}

		string GetProduct()
		{
			if (products != null && products.Length > 0 && !string.IsNullOrEmpty(products[0].sku))
			{
				return products[0].sku;
			}

			return NoAds;
		}
	}
}
