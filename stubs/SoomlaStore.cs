// Working replacement of the Soomla virtual economy (Soomla, Soomla.Store), written from the calls the game
// makes: items registered from the game's store assets, balances kept in PlayerPrefs, purchases paid in
// coins, packs, upgrade chains, rewards given once, and the store events. Real-money (market) purchases go
// to billing, which is not here: SoomlaStore.Market answers them, and it answers unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Soomla.Store;
using UnityEngine;

namespace Soomla
{
	public abstract class Reward
	{
		public string ID, Name;
		protected Reward(string id, string name) { ID = id; Name = name; }
		/// <summary>A reward is given once.</summary>
		public bool CanGive() { return PlayerPrefs.GetInt("soomla.reward." + ID) == 0; }
		public void Give()
		{
			PlayerPrefs.SetInt("soomla.reward." + ID, 1);
			GiveItems();
		}
		protected abstract void GiveItems();
	}

	public class VirtualItemReward : Reward
	{
		public string AssociatedItemId;
		public int Amount;
		public VirtualItemReward(string id, string name, string associatedItemId, int amount) : base(id, name)
		{
			AssociatedItemId = associatedItemId;
			Amount = amount;
		}
		protected override void GiveItems() { StoreInventory.GiveItem(AssociatedItemId, Amount); }
	}
}

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public abstract class PurchaseType { }
	public class PurchaseWithVirtualItem : PurchaseType
	{
		public string TargetItemId;
		public int Amount;
		public PurchaseWithVirtualItem(string targetItemId, int amount) { TargetItemId = targetItemId; Amount = amount; }
	}
	public class PurchaseWithMarket : PurchaseType
	{
		public string ProductId;
		public double Price;
		public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
	}

	public class InsufficientFundsException : Exception
	{
		public InsufficientFundsException(string itemId) : base("You tried to buy with itemId: " + itemId + " but you don't have enough funds to buy it.") { }
	}
	public class VirtualItemNotFoundException : Exception
	{
		public VirtualItemNotFoundException(string itemId) : base("Couldn't find a VirtualItem with itemId: " + itemId + ".") { }
	}

	public abstract class VirtualItem
	{
		public string Name, Description, ID;
		protected VirtualItem(string name, string description, string id) { Name = name; Description = description; ID = id; }
		public int GetBalance() { return PlayerPrefs.GetInt("soomla.balance." + ID); }
		internal void SetBalance(int balance, int added)
		{
			PlayerPrefs.SetInt("soomla.balance." + ID, balance);
			if (this is VirtualCurrency) Engine.Raise(StoreEvents.OnCurrencyBalanceChanged, this, balance, added);
			else Engine.Raise(StoreEvents.OnGoodBalanceChanged, this, balance, added);
		}
		internal virtual void Give(int amount) { SetBalance(GetBalance() + amount, amount); }
		internal virtual void Take(int amount) { SetBalance(Math.Max(0, GetBalance() - amount), -Math.Min(amount, GetBalance())); }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string id, PurchaseType purchaseType) : base(name, description, id)
		{
			PurchaseType = purchaseType;
		}
		/// <summary>False where buying again would give nothing.</summary>
		internal virtual bool CanBuy() { return true; }
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string id) : base(name, description, id) { }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;
		public VirtualCurrencyPack(string name, string description, string id, int amount, string currencyId, PurchaseType purchaseType)
			: base(name, description, id, purchaseType)
		{
			CurrencyAmount = amount;
			CurrencyItemId = currencyId;
		}
		internal override void Give(int amount) { StoreInventory.GiveItem(CurrencyItemId, CurrencyAmount * amount); }
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string id, PurchaseType purchaseType) : base(name, description, id, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string id, PurchaseType purchaseType) : base(name, description, id, purchaseType) { }
	}

	/// <summary>Gives its amount of its good; its own balance stays 0.</summary>
	public class SingleUsePackVG : VirtualGood
	{
		public string GoodItemId;
		public int GoodAmount;
		public SingleUsePackVG(string goodItemId, int amount, string name, string description, string id, PurchaseType purchaseType)
			: base(name, description, id, purchaseType)
		{
			GoodItemId = goodItemId;
			GoodAmount = amount;
		}
		internal override void Give(int amount) { StoreInventory.GiveItem(GoodItemId, GoodAmount * amount); }
	}

	/// <summary>Owned at most once.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string id, PurchaseType purchaseType) : base(name, description, id, purchaseType) { }
		internal override void Give(int amount) { if (amount > 0 && GetBalance() == 0) SetBalance(1, 1); }
		internal override void Take(int amount) { if (amount > 0 && GetBalance() > 0) SetBalance(0, -1); }
		internal override bool CanBuy() { return GetBalance() == 0; }
	}

	/// <summary>
	/// Equipping is not supported in this stub. Nothing here marks such a good as equipped or
	/// raises OnGoodEquipped or OnGoodUnEquipped, while Soomla's StoreInventory can equip and
	/// unequip these goods.
	/// </summary>
	public class EquippableVG : LifetimeVG
	{
		public enum EquippingModel { LOCAL, CATEGORY, GLOBAL }
		public EquippingModel Equipping;
		public EquippableVG(EquippingModel equippingModel, string name, string description, string id, PurchaseType purchaseType)
			: base(name, description, id, purchaseType)
		{
			Equipping = equippingModel;
		}
	}

	/// <summary>One level of its good's upgrade chain, linked by item id; giving it sets the good's level.</summary>
	public class UpgradeVG : LifetimeVG
	{
		public string GoodItemId, NextItemId, PrevItemId;
		public UpgradeVG(string goodItemId, string nextItemId, string prevItemId, string name, string description, string id, PurchaseType purchaseType)
			: base(name, description, id, purchaseType)
		{
			GoodItemId = goodItemId;
			NextItemId = nextItemId;
			PrevItemId = prevItemId;
		}
		internal override void Give(int amount)
		{
			base.Give(amount);
			PlayerPrefs.SetString("soomla.upgrade." + GoodItemId, ID);
			Engine.Raise(StoreEvents.OnGoodUpgrade, StoreInfo.GetItemByItemId(GoodItemId), this);
		}
		internal override void Take(int amount)
		{
			base.Take(amount);
			PlayerPrefs.SetString("soomla.upgrade." + GoodItemId, PrevItemId ?? "");
		}
		internal override bool CanBuy() { return true; }
	}

	public class VirtualCategory
	{
		public string Name;
		public List<string> GoodItemIds;
		public VirtualCategory(string name, List<string> goodItemIds) { Name = name; GoodItemIds = goodItemIds; }
	}

	public static class StoreInfo
	{
		internal static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
		public static VirtualItem GetItemByItemId(string itemId)
		{
			VirtualItem item;
			if (itemId == null || !items.TryGetValue(itemId, out item)) throw new VirtualItemNotFoundException(itemId);
			return item;
		}
	}

	public static class StoreInventory
	{
		public static void GiveItem(string itemId, int amount) { StoreInfo.GetItemByItemId(itemId).Give(amount); }
		public static void TakeItem(string itemId, int amount) { StoreInfo.GetItemByItemId(itemId).Take(amount); }
		public static int GetItemBalance(string itemId) { return StoreInfo.GetItemByItemId(itemId).GetBalance(); }

		/// <summary>Coins are taken first, or InsufficientFundsException leaves all as it was; a market
		/// purchase goes to billing.</summary>
		public static void BuyItem(string itemId, string payload = "")
		{
			PurchasableVirtualItem pvi = (PurchasableVirtualItem)StoreInfo.GetItemByItemId(itemId);
			PurchaseWithVirtualItem coins = pvi.PurchaseType as PurchaseWithVirtualItem;
			if (coins == null) {
				Engine.Raise(StoreEvents.OnMarketPurchaseStarted, pvi);
				if (!SoomlaStore.Market(pvi)) {
					Engine.Raise(StoreEvents.OnMarketPurchaseCancelled, pvi);
					return;
				}
				pvi.Give(1);
				Engine.Raise(StoreEvents.OnMarketPurchase, pvi, payload, new Dictionary<string, string>());
				Engine.Raise(StoreEvents.OnItemPurchased, pvi, payload);
				return;
			}
			if (!pvi.CanBuy()) return;
			Engine.Raise(StoreEvents.OnItemPurchaseStarted, pvi);
			if (GetItemBalance(coins.TargetItemId) < coins.Amount) throw new InsufficientFundsException(itemId);
			TakeItem(coins.TargetItemId, coins.Amount);
			pvi.Give(1);
			Engine.Raise(StoreEvents.OnItemPurchased, pvi, payload);
		}

		/// <summary>Buys the next level of the good's chain; nothing past the last.</summary>
		public static void UpgradeGood(string goodItemId)
		{
			string current = PlayerPrefs.GetString("soomla.upgrade." + goodItemId);
			string next = current != "" ? ((UpgradeVG)StoreInfo.GetItemByItemId(current)).NextItemId
				: StoreInfo.items.Values.OfType<UpgradeVG>().Where(u => u.GoodItemId == goodItemId && string.IsNullOrEmpty(u.PrevItemId)).Select(u => u.ID).FirstOrDefault();
			if (!string.IsNullOrEmpty(next)) BuyItem(next);
		}

		/// <summary>0 without an upgrade, else the place of the current upgrade in the chain.</summary>
		public static int GetGoodUpgradeLevel(string goodItemId)
		{
			StoreInfo.GetItemByItemId(goodItemId);
			int level = 0;
			for (string id = PlayerPrefs.GetString("soomla.upgrade." + goodItemId); !string.IsNullOrEmpty(id); level++)
				id = ((UpgradeVG)StoreInfo.GetItemByItemId(id)).PrevItemId;
			return level;
		}
	}

	public static class SoomlaStore
	{
		public static bool Initialized { get; private set; }
		/// <summary>Billing's answer to a market (real-money) purchase: here always unpaid.</summary>
		public static Func<PurchasableVirtualItem, bool> Market = item => false;

		public static void Initialize(IStoreAssets storeAssets)
		{
			// Only currencies, goods and currency packs are registered. GetVersion and
			// GetCategories are not called here, so categories are not recorded, whereas Soomla's
			// StoreInfo keeps the categories as well.
			foreach (VirtualItem item in storeAssets.GetCurrencies().Cast<VirtualItem>().Concat(storeAssets.GetGoods()).Concat(storeAssets.GetCurrencyPacks()))
				StoreInfo.items[item.ID] = item;
			Initialized = true;
			Engine.Raise(StoreEvents.OnSoomlaStoreInitialized);
		}
		/// <summary>
		/// This method and StopIabServiceInBg have empty bodies in this stub, so no billing service
		/// starts or stops and neither raises OnIabServiceStarted or OnIabServiceStopped. In
		/// Soomla, they start and stop the in-app billing service in the background.
		/// </summary>
		public static void StartIabServiceInBg() { }
		public static void StopIabServiceInBg() { }

		internal static void Reset()
		{
			StoreInfo.items.Clear();
			Initialized = false;
			Market = item => false;
			foreach (FieldInfo f in typeof(StoreEvents).GetFields()) f.SetValue(null, null);
		}
	}

	/// <summary>
	/// Nothing in this stub raises the refund, billing-support, restore-transactions or
	/// unexpected-error events. They are only declared, whereas Soomla raises them from its billing
	/// side.
	/// </summary>
	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketRefund, OnMarketPurchaseStarted, OnItemPurchaseStarted, OnMarketPurchaseCancelled;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<EquippableVG> OnGoodEquipped, OnGoodUnEquipped;
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static Action OnBillingSupported, OnBillingNotSupported, OnRestoreTransactionsStarted, OnSoomlaStoreInitialized, OnIabServiceStarted, OnIabServiceStopped;
		public static Action<string> OnUnexpectedErrorInStore;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static Action<bool> OnRestoreTransactionsFinished;
	}
}
