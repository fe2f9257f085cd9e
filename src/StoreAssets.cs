using System;
using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// This class defines our game's economy and the assets that it comprises.
/// <see cref="IStoreAssets"/>
/// </summary>
public class StoreAssets : IStoreAssets {
	/** Static Final Members **/
	
	public const string COIN_CURRENCY_ITEM_ID = "currency_coin";
	
	/// <summary>
	/// These product ids are matched against the real-money products in the app store listing, so
	/// renaming one here means renaming it there too.
	/// </summary>
	public const string COIN_PACK_5k_PRODUCT_ID = "cowboy_coins_5k";
	public const string COIN_PACK_12K_PRODUCT_ID = "cowboy_coins_12k";
	public const string COIN_PACK_35K_PRODUCT_ID = "cowboy_coins_35k";
	public const string COIN_PACK_80K_PRODUCT_ID = "cowboy_coins_80k";

	public const string COIN_PACK_300K_PRODUCT_ID = "cowboy_coins_300k";
	public const string COIN_PACK_600K_PRODUCT_ID = "cowboy_coins_600k";
	public const string COIN_PACK_1M5_PRODUCT_ID = "cowboy_coins_1m5";

	/// <summary>
	/// Each gun id is repeated as a literal in its EquippableVG, in each of its UpgradeVG items and
	/// in the categories. Change the constant and all of those literals together.
	/// </summary>
	public const string GUN0_ITEM_ID = "gun0";
	public const string GUN1_ITEM_ID = "gun1";
	public const string GUN2_ITEM_ID = "gun2";
	public const string GUN3_ITEM_ID = "gun3";
	public const string GUN4_ITEM_ID = "gun4";
	
	/// <summary>
	/// Each bullet id must equal the item id of the SingleUseVG of the same gun.
	/// </summary>
	public const string GUN0_BULLET_ID = "gun0_bullet";
	public const string GUN1_BULLET_ID = "gun1_bullet";
	public const string GUN2_BULLET_ID = "gun2_bullet";
	public const string GUN3_BULLET_ID = "gun3_bullet";
	public const string GUN4_BULLET_ID = "gun4_bullet";
	
	/// <summary>
	/// Each clip id is the good that the four clip packs of that gun add to the balance, so it must
	/// equal the "good item id" of those packs.
	/// </summary>
	public const string GUN0_CLIP_ID = "gun0_clip";
	public const string GUN1_CLIP_ID = "gun1_clip";
	public const string GUN2_CLIP_ID = "gun2_clip";
	public const string GUN3_CLIP_ID = "gun3_clip";
	public const string GUN4_CLIP_ID = "gun4_clip";
	
	/// <summary>
	/// This one id serves as the LifetimeVG item id, the market product id and a GENERAL_CATEGORY
	/// member.
	/// </summary>
	public const string NO_ADS_LIFETIME_PRODUCT_ID = "cowboy_no_ads";

	/// <summary>
	/// Coin prices of each gun and its upgrades, charged by the goods below. For example, GUN1_GOOD
	/// charges GUN1_PRIZE, 3000 coins.
	/// </summary>
	public const int GUN0_PRIZE = 0;
	public const int GUN0_UP1_PRIZE = 1000;
	public const int GUN0_UP2_PRIZE = 1500;
	public const int GUN0_UP3_PRIZE = 2000;
	
	/// <summary>
	/// This is the coin price of one 6-clip pack at each upgrade level of the gun. At level 0, 50
	/// coins for 6 clips is about 8.3 coins per clip. At level 3 it is 160, about 26.7 coins per
	/// clip.
	/// </summary>
	public const int GUN0_UP0_CLIP_PRIZE = 50;
	public const int GUN0_UP1_CLIP_PRIZE = 80;
	public const int GUN0_UP2_CLIP_PRIZE = 120;
	public const int GUN0_UP3_CLIP_PRIZE = 160;

	public const int GUN1_PRIZE = 3000;
	public const int GUN1_UP1_PRIZE = 1700;
	public const int GUN1_UP2_PRIZE = 2300;
	public const int GUN1_UP3_PRIZE = 3500;
	
	public const int GUN1_UP0_CLIP_PRIZE = 70;
	public const int GUN1_UP1_CLIP_PRIZE = 120;
	public const int GUN1_UP2_CLIP_PRIZE = 150;
	public const int GUN1_UP3_CLIP_PRIZE = 200;

	public const int GUN2_PRIZE = 5000;
	public const int GUN2_UP1_PRIZE = 2000;
	public const int GUN2_UP2_PRIZE = 3300;
	public const int GUN2_UP3_PRIZE = 5000;
	
	public const int GUN2_UP0_CLIP_PRIZE = 80;
	public const int GUN2_UP1_CLIP_PRIZE = 120;
	public const int GUN2_UP2_CLIP_PRIZE = 150;
	public const int GUN2_UP3_CLIP_PRIZE = 200;

	/// <summary>
	/// GUN3 is cheaper than GUN1 and GUN2, even though its id comes later. The index does not
	/// follow the price order.
	/// </summary>
	public const int GUN3_PRIZE = 1000;
	public const int GUN3_UP1_PRIZE = 1200;
	public const int GUN3_UP2_PRIZE = 1400;
	public const int GUN3_UP3_PRIZE = 1800;

	public const int GUN3_UP0_CLIP_PRIZE = 30;
	public const int GUN3_UP1_CLIP_PRIZE = 35;
	public const int GUN3_UP2_CLIP_PRIZE = 40;
	public const int GUN3_UP3_CLIP_PRIZE = 50;

	public const int GUN4_PRIZE = 4000;
	public const int GUN4_UP1_PRIZE = 1800;
	public const int GUN4_UP2_PRIZE = 2800;
	public const int GUN4_UP3_PRIZE = 3500;

	public const int GUN4_UP0_CLIP_PRIZE = 90;
	public const int GUN4_UP1_CLIP_PRIZE = 100;
	public const int GUN4_UP2_CLIP_PRIZE = 160;
	public const int GUN4_UP3_CLIP_PRIZE = 200;

	/// <summary>
	/// The item id must equal COIN_CURRENCY_ITEM_ID, because every pack and every coin price below
	/// refers to the currency by this literal string and not by the constant.
	/// </summary>
	public static VirtualCurrency COINS_CURRENCY = new VirtualCurrency(
		"Coin", "", "currency_coin"
		);
		
	/// <summary>
	/// The third argument is the pack's own item id, and the first argument of PurchaseWithMarket
	/// is the product id the app store sells. Both are kept equal to COIN_PACK_5k_PRODUCT_ID. This
	/// pack buys 5000 coins for 0.99, about 5050 coins per unit of money.
	/// </summary>
	public static VirtualCurrencyPack COIN_5K = new VirtualCurrencyPack(
		"Coin Pack", 											// name
		"Test refund of an item", 								// description
		"cowboy_coins_5k", 											// item id
		5000, 													// number of currencies in the pack
		"currency_coin",										// the currency associated with this pack
		new PurchaseWithMarket("cowboy_coins_5k", 0.99)
		);

	public static VirtualCurrencyPack COIN_12K = new VirtualCurrencyPack(
		"Coin Columm", 											// name
		"Test cancellation of an item", 						// description
		"cowboy_coins_12k", 										// item id
		12000, 													// number of currencies in the pack
		"currency_coin",											// the currency associated with this pack		
		new PurchaseWithMarket("cowboy_coins_12k", 1.99)
		);

	public static VirtualCurrencyPack COIN_35K = new VirtualCurrencyPack(
		"Mountain of Coin", 										// name
		"Test purchase of an item", 							// description
		"cowboy_coins_35k", 										// item id
		35000, 													// number of currencies in the pack
		"currency_coin",											// the currency associated with this pack
		new PurchaseWithMarket("cowboy_coins_35k", 4.99)
		);

	/// <summary>
	/// 80000 coins for 9.99 is about 8008 coins per unit of money, so the larger packs give more
	/// coins for each unit spent.
	/// </summary>
	public static VirtualCurrencyPack COIN_80K = new VirtualCurrencyPack(
		"Gold Bar", 												// name
		"Test item unavailable", 								// description
		"cowboy_coins_80k", 										// item id
		80000, 													// number of currencies in the pack
		"currency_coin",											// the currency associated with this pack
		new PurchaseWithMarket("cowboy_coins_80k", 9.99)
		);

	public static VirtualCurrencyPack COIN_300K = new VirtualCurrencyPack(
		"Pack of Gold Bar", 										// name
		"Test item unavailable", 								// description
		"cowboy_coins_300k", 									// item id
		300000, 													// number of currencies in the pack
		"currency_coin",											// the currency associated with this pack
		new PurchaseWithMarket("cowboy_coins_300k", 29.99)
		);

	public static VirtualCurrencyPack COIN_600K = new VirtualCurrencyPack(
		"Gold Chest", 											// name
		"Test item unavailable", 								// description
		"cowboy_coins_600k", 									// item id
		600000, 													// number of currencies in the pack
		"currency_coin",											// the currency associated with this pack
		new PurchaseWithMarket("cowboy_coins_600k", 49.99)
		);

	/// <summary>
	/// 1500000 coins for 99.99 is about 15000 coins per unit of money.
	/// </summary>
	public static VirtualCurrencyPack COIN_1M5 = new VirtualCurrencyPack(
		"Pack of Gold Chest", 									// name
		"Test item unavailable", 								// description
		"cowboy_coins_1m5", 										// item id
		1500000, 												// number of currencies in the pack
		"currency_coin",											// the currency associated with this pack
		new PurchaseWithMarket("cowboy_coins_1m5", 99.99)
		);

	/// <summary>
	/// A LifetimeVG is owned at most once, so buying it again does not stack. It costs 5000 coins.
	/// </summary>
	public static VirtualGood PLAYER_BAG_3_SLOT = new LifetimeVG(
		"Player Bag",    											// name
		"The bag conains the weapons",     											// description
		"player_bag",													// item id
		new PurchaseWithVirtualItem("currency_coin", 5000) 	    // the way this virtual good is purchased
		);
	
	/// <summary>
	/// The first argument ties this upgrade to the good "player_bag". Next and previous are both
	/// null, so this is a one-level chain.
	/// </summary>
	public static VirtualGood PLAYER_BAG_UPGRADE = new UpgradeVG(
		"player_bag",											//Assign to PLAYER_BAG always
		null,													// next upgrade
		null,													// previous upgrade
		"UpGrade Player Bag",    											// name
		"Upgrade The Player Bag",    											// description
		"Player_bag_upgrade",													// item id
		new PurchaseWithVirtualItem("currency_coin", 10000) 	    // the way this virtual good is purchased
		);
	
	/// <summary>
	/// A price of 0 coins lets the base good be taken for free, so that the health upgrades have an
	/// owned good to attach to.
	/// </summary>
	public static VirtualGood PLAYER_HEALTH = new LifetimeVG(
		"Player Health",    											// name
		"+20 Unit",    											// description
		"player_health",													// item id
		new PurchaseWithVirtualItem("currency_coin", 0) 	    // the way this virtual good is purchased
		);
	
	/// <summary>
	/// The health upgrades form a chain of ten linked by item id. Level 1 has a null previous, and
	/// each level names its neighbours. The price rises by 500 at each step, from 1000 to 5500.
	/// Buying all ten costs 32500 coins, and at +20 units each that adds 200 units in total.
	/// </summary>
	public static VirtualGood PLAYER_HEALTH_UPGRADE_1 = new UpgradeVG(
		"player_health",										//Assign to PLAYER_HEALTH always
		"player_health_upgrade2",													// next upgrade
		null,													// previous upgrade
		"UpGrade Player Health",    											// name
		"+20 Unit",    											// description
		"player_health_upgrade1",													// item id
		new PurchaseWithVirtualItem("currency_coin", 1000) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood PLAYER_HEALTH_UPGRADE_2 = new UpgradeVG(
		"player_health",										//Assign to PLAYER_HEALTH always
		"player_health_upgrade3",													// next upgrade
		"player_health_upgrade1",													// previous upgrade
		"UpGrade Player Health",    											// name
		"+20 Unit",    											// description
		"player_health_upgrade2",													// item id
		new PurchaseWithVirtualItem("currency_coin", 1500) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood PLAYER_HEALTH_UPGRADE_3 = new UpgradeVG(
		"player_health",										//Assign to PLAYER_HEALTH always
		"player_health_upgrade4",													// next upgrade
		"player_health_upgrade2",													// previous upgrade
		"UpGrade Player Health",    											// name
		"+20 Unit",    											// description
		"player_health_upgrade3",													// item id
		new PurchaseWithVirtualItem("currency_coin", 2000) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood PLAYER_HEALTH_UPGRADE_4 = new UpgradeVG(
		"player_health",										//Assign to PLAYER_HEALTH always
		"player_health_upgrade5",													// next upgrade
		"player_health_upgrade3",													// previous upgrade
		"UpGrade Player Health",    											// name
		"+20 Unit",    											// description
		"player_health_upgrade4",													// item id
		new PurchaseWithVirtualItem("currency_coin", 2500) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood PLAYER_HEALTH_UPGRADE_5 = new UpgradeVG(
		"player_health",										//Assign to PLAYER_HEALTH always
		"player_health_upgrade6",												
		"player_health_upgrade4",														
		"UpGrade Player Health",    											// name
		"+20 Unit",    											// description
		"player_health_upgrade5",													// item id
		new PurchaseWithVirtualItem("currency_coin", 3000) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood PLAYER_HEALTH_UPGRADE_6 = new UpgradeVG(
		"player_health",										//Assign to PLAYER_HEALTH always
		"player_health_upgrade7",												
		"player_health_upgrade5",														
		"UpGrade Player Health",    											// name
		"+20 Unit",    											// description
		"player_health_upgrade6",													// item id
		new PurchaseWithVirtualItem("currency_coin", 3500) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood PLAYER_HEALTH_UPGRADE_7 = new UpgradeVG(
		"player_health",										//Assign to PLAYER_HEALTH always
		"player_health_upgrade8",												
		"player_health_upgrade6",														
		"UpGrade Player Health",    											// name
		"+20 Unit",    											// description
		"player_health_upgrade7",													// item id
		new PurchaseWithVirtualItem("currency_coin", 4000) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood PLAYER_HEALTH_UPGRADE_8 = new UpgradeVG(
		"player_health",										//Assign to PLAYER_HEALTH always
		"player_health_upgrade9",												
		"player_health_upgrade7",														
		"UpGrade Player Health",    											// name
		"+20 Unit",    											// description
		"player_health_upgrade8",													// item id
		new PurchaseWithVirtualItem("currency_coin", 4500) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood PLAYER_HEALTH_UPGRADE_9 = new UpgradeVG(
		"player_health",										//Assign to PLAYER_HEALTH always
		"player_health_upgrade10",												
		"player_health_upgrade8",														
		"UpGrade Player Health",    											// name
		"+20 Unit",    											// description
		"player_health_upgrade9",													// item id
		new PurchaseWithVirtualItem("currency_coin", 5000) 	    // the way this virtual good is purchased
		);
		
	/// <summary>
	/// This is the last level, so its next upgrade is null.
	/// </summary>
	public static VirtualGood PLAYER_HEALTH_UPGRADE_10 = new UpgradeVG(
		"player_health",										//Assign to PLAYER_HEALTH always
		null,												
		"player_health_upgrade9",														
		"UpGrade Player Health",    											// name
		"+20 Unit",    											// description
		"player_health_upgrade10",													// item id
		new PurchaseWithVirtualItem("currency_coin", 5500) 	    // the way this virtual good is purchased
		);
	
	/// <summary>
	/// Like PLAYER_HEALTH, this base good is free so that the speed upgrades have a good to attach
	/// to.
	/// </summary>
	public static VirtualGood PLAYER_SPEED = new LifetimeVG(
		"Player Speed",    											// name
		"+10 Unit",    											// description
		"player_speed",													// item id
		new PurchaseWithVirtualItem("currency_coin", 0) 	    // the way this virtual good is purchased
		);
	
	/// <summary>
	/// The speed chain is linked by item id the same way as the health chain. Its prices are 2000,
	/// 3000, 4000, 6500 and 10000, which adds up to 25500 coins for levels 1 to 5.
	/// </summary>
	public static VirtualGood PLAYER_SPEED_UPGRADE_1 = new UpgradeVG(
		"player_speed",										//Assign to PLAYER_SPEED always
		"player_speed_upgrade2",													// next upgrade
		null,													// previous upgrade
		"UpGrade Player Speed",    											// name
		"+10 Unit",    											// description
		"player_speed_upgrade1",													// item id
		new PurchaseWithVirtualItem("currency_coin", 2000) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood PLAYER_SPEED_UPGRADE_2 = new UpgradeVG(
		"player_speed",										//Assign to PLAYER_SPEED always
		"player_speed_upgrade3",													// next upgrade
		"player_speed_upgrade1",													// previous upgrade
		"UpGrade Player Speed",    											// name
		"+10 Unit",    											// description
		"player_speed_upgrade2",													// item id
		new PurchaseWithVirtualItem("currency_coin", 3000) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood PLAYER_SPEED_UPGRADE_3 = new UpgradeVG(
		"player_speed",										//Assign to PLAYER_SPEED always
		"player_speed_upgrade4",													// next upgrade
		"player_speed_upgrade2",													// previous upgrade
		"UpGrade Player Speed",    											// name
		"+10 Unit",    											// description
		"player_speed_upgrade3",													// item id
		new PurchaseWithVirtualItem("currency_coin", 4000) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood PLAYER_SPEED_UPGRADE_4 = new UpgradeVG(
		"player_speed",										//Assign to PLAYER_SPEED always
		"player_speed_upgrade5",													// next upgrade
		"player_speed_upgrade3",													// previous upgrade
		"UpGrade Player Speed",    											// name
		"+10 Unit",    											// description
		"player_speed_upgrade4",													// item id
		new PurchaseWithVirtualItem("currency_coin", 6500) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood PLAYER_SPEED_UPGRADE_5 = new UpgradeVG(
		"player_speed",										//Assign to PLAYER_SPEED always
		"player_speed_upgrade6", 											
		"player_speed_upgrade4", 											
		"UpGrade Player Speed",    											// name
		"+10 Unit",    											// description
		"player_speed_upgrade5",													// item id
		new PurchaseWithVirtualItem("currency_coin", 10000) 	    // the way this virtual good is purchased
		);
	
	/// <summary>
	/// With the CATEGORY model, equipping one gun unequips the others in the same category. The
	/// guns therefore need to share a category for this to act as "one gun in hand".
	/// </summary>
	public static VirtualGood GUN0_GOOD = new EquippableVG(
		EquippableVG.EquippingModel.CATEGORY, // the way the good is equipped ("gun") - only in CATEGORY is such a thing functional
		"Pocket Pistol",     										// name
		"The gun could fire more bullets and numbers",     											// description
		"gun0",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN0_PRIZE) 	    // the way this virtual good is purchased
		);
	
	/// <summary>
	/// The three levels of each gun are linked by item id. The first level has a null previous and
	/// the last level has a null next. Each level is charged its GUNn_UPk_PRIZE
	/// constant.
	/// </summary>
	public static VirtualGood GUN0_UP1 = new UpgradeVG(
		"gun0",											//Assign to GUN0_GOOD always
		"gun0_up2", 											// next upgrade
		null,											// previous upgrade
		"Gun0 Upgrade Level 1",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun0_up1",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN0_UP1_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN0_UP2 = new UpgradeVG(
		"gun0",											//Assign to GUN0_GOOD always
		"gun0_up3", 											// next upgrade
		"gun0_up1",											// previous upgrade
		"Gun0 Upgrade Level 2",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun0_up2",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN0_UP2_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN0_UP3 = new UpgradeVG(
		"gun0",											//Assign to GUN0_GOOD always
		null, 											// next upgrade
		"gun0_up2",											// previous upgrade
		"Gun0 Upgrade Level 3",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun0_up3",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN0_UP3_PRIZE) 	    // the way this virtual good is purchased
		);
	
	/// <summary>
	/// A SingleUseVG keeps a count that goes up on each purchase and down as the item is used. A
	/// bullet costs 1 coin.
	/// </summary>
	public static VirtualGood GUN0_BULLET = new SingleUseVG(			    
		"Bullet",											// name
		"One bullet of gun 0",    							// description
		"gun0_bullet",										// item id
		new PurchaseWithVirtualItem("currency_coin", 1) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN0_CLIP = new SingleUseVG( 				    
		"Clip",												// name
		"One Clip bullet of gun 0",    						// description
		"gun0_clip",										// item id
		new PurchaseWithVirtualItem("currency_coin", 1) 	    // the way this virtual good is purchased
		);
		
	/// <summary>
	/// Buying a pack adds 6 to the balance of "gun0_clip". The four packs differ only in item id
	/// and in price, which follows the gun's upgrade level.
	/// </summary>
	public static VirtualGood GUN0_UP0_PACK_CLIPS = new SingleUsePackVG(			    
		"gun0_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 0",    						// description
		"gun0_up0_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN0_UP0_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN0_UP1_PACK_CLIPS = new SingleUsePackVG(			    
		"gun0_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 0",    						// description
		"gun0_up1_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN0_UP1_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN0_UP2_PACK_CLIPS = new SingleUsePackVG(			    
		"gun0_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 0",    						// description
		"gun0_up2_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN0_UP2_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN0_UP3_PACK_CLIPS = new SingleUsePackVG(			    
		"gun0_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 0",    						// description
		"gun0_up3_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN0_UP3_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN1_GOOD = new EquippableVG(
		EquippableVG.EquippingModel.CATEGORY, // the way the good is equipped ("gun") - only in CATEGORY is such a thing functional
		"Cavalry Revolver",     										// name
		"The gun could fire more bullets and numbers",     											// description
		"gun1",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN1_PRIZE) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood GUN1_UP1 = new UpgradeVG(
		"gun1",											//Assign to GUN1_GOOD always
		"gun1_up2", 											// next upgrade
		null,											// previous upgrade
		"Gun1 Upgrade Level 1",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun1_up1",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN1_UP1_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN1_UP2 = new UpgradeVG(
		"gun1",											//Assign to GUN1_GOOD always
		"gun1_up3", 											// next upgrade
		"gun1_up1",											// previous upgrade
		"Gun1 Upgrade Level 2",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun1_up2",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN1_UP2_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN1_UP3 = new UpgradeVG(
		"gun1",											//Assign to GUN1_GOOD always
		null, 											// next upgrade
		"gun1_up2",											// previous upgrade
		"Gun1 Upgrade Level 3",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun1_up3",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN1_UP3_PRIZE) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood GUN1_BULLET = new SingleUseVG(
		"Bullet",											// name
		"One bullet of gun 1",    							// description
		"gun1_bullet",										// item id
		new PurchaseWithVirtualItem("currency_coin", 1) 	    // the way this virtual good is purchased
		);
		
	/// <summary>
	/// One clip bought alone costs 150 coins. The level 0 pack gives 6 clips for 70 coins.
	/// </summary>
	public static VirtualGood GUN1_CLIP = new SingleUseVG(
		"Clip",												// name
		"One Clip bullet of gun 1",    						// description
		"gun1_clip",										// item id
		new PurchaseWithVirtualItem("currency_coin", 150) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN1_UP0_PACK_CLIPS = new SingleUsePackVG(			    
		"gun1_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 1",    						// description
		"gun1_up0_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN1_UP0_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN1_UP1_PACK_CLIPS = new SingleUsePackVG(			    
		"gun1_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 1",    						// description
		"gun1_up1_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN1_UP1_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN1_UP2_PACK_CLIPS = new SingleUsePackVG(			    
		"gun1_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 1",    						// description
		"gun1_up2_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN1_UP2_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN1_UP3_PACK_CLIPS = new SingleUsePackVG(			    
		"gun1_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 1",    						// description
		"gun1_up3_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN1_UP3_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN2_GOOD = new EquippableVG(
		EquippableVG.EquippingModel.CATEGORY,
		"Cavalry Revolver Gold",
		"The gun could fire more bullets and numbers", 
		"gun2",												
		new PurchaseWithVirtualItem("currency_coin", GUN2_PRIZE) 	 
		);
	
	public static VirtualGood GUN2_UP1 = new UpgradeVG(
		"gun2",											//Assign to GUN2_GOOD always
		"gun2_up2", 											// next upgrade
		null,											// previous upgrade
		"Gun1 Upgrade Level 1",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun2_up1",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN2_UP1_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN2_UP2 = new UpgradeVG(
		"gun2",											//Assign to GUN2_GOOD always
		"gun2_up3", 											// next upgrade
		"gun2_up1",											// previous upgrade
		"Gun1 Upgrade Level 2",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun2_up2",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN2_UP2_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN2_UP3 = new UpgradeVG(
		"gun2",											//Assign to GUN2_GOOD always
		null, 											// next upgrade
		"gun2_up2",											// previous upgrade
		"Gun1 Upgrade Level 3",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun2_up3",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN2_UP3_PRIZE) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood GUN2_BULLET = new SingleUseVG(			    
		"Bullet",											// name
		"One bullet of gun 2",    							// description
		"gun2_bullet",										// item id
		new PurchaseWithVirtualItem("currency_coin", 1) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN2_CLIP = new SingleUseVG( 				    
		"Clip",												// name
		"One Clip bullet of gun 2",    						// description
		"gun2_clip",										// item id
		new PurchaseWithVirtualItem("currency_coin", 150) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN2_UP0_PACK_CLIPS = new SingleUsePackVG(			    
		"gun2_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 2",    						// description
		"gun2_up0_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN2_UP0_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN2_UP1_PACK_CLIPS = new SingleUsePackVG(			    
		"gun2_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 2",    						// description
		"gun2_up1_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN2_UP1_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN2_UP2_PACK_CLIPS = new SingleUsePackVG(			    
		"gun2_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 2",    						// description
		"gun2_up2_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN2_UP2_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN2_UP3_PACK_CLIPS = new SingleUsePackVG(			    
		"gun2_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 2",    						// description
		"gun2_up3_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN2_UP3_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN3_GOOD = new EquippableVG(
		EquippableVG.EquippingModel.CATEGORY, 
		"Double Barrel Derringer",    
		"The gun could fire more bullets and numbers", 
		"gun3",												
		new PurchaseWithVirtualItem("currency_coin", GUN3_PRIZE) 	 
		);
	
	public static VirtualGood GUN3_UP1 = new UpgradeVG(
		"gun3",											//Assign to GUN3_GOOD always
		"gun3_up2", 											// next upgrade
		null,											// previous upgrade
		"Gun1 Upgrade Level 1",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun3_up1",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN3_UP1_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN3_UP2 = new UpgradeVG(
		"gun3",											//Assign to GUN3_GOOD always
		"gun3_up3", 											// next upgrade
		"gun3_up1",											// previous upgrade
		"Gun1 Upgrade Level 2",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun3_up2",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN3_UP2_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN3_UP3 = new UpgradeVG(
		"gun3",											//Assign to GUN3_GOOD always
		null, 											// next upgrade
		"gun3_up2",											// previous upgrade
		"Gun1 Upgrade Level 3",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun3_up3",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN3_UP3_PRIZE) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood GUN3_BULLET = new SingleUseVG(			    
		"Bullet",											// name
		"One bullet of gun 3",    							// description
		"gun3_bullet",										// item id
		new PurchaseWithVirtualItem("currency_coin", 1) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN3_CLIP = new SingleUseVG( 				    
		"Clip",												// name
		"One Clip bullet of gun 3",    						// description
		"gun3_clip",										// item id
		new PurchaseWithVirtualItem("currency_coin", 150) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN3_UP0_PACK_CLIPS = new SingleUsePackVG(			    
		"gun3_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 3",    						// description
		"gun3_up0_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN3_UP0_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN3_UP1_PACK_CLIPS = new SingleUsePackVG(			    
		"gun3_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 3",    						// description
		"gun3_up1_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN3_UP1_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN3_UP2_PACK_CLIPS = new SingleUsePackVG(			    
		"gun3_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 3",    						// description
		"gun3_up2_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN3_UP2_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN3_UP3_PACK_CLIPS = new SingleUsePackVG(			    
		"gun3_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 3",    						// description
		"gun3_up3_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN3_UP3_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN4_GOOD = new EquippableVG(
		EquippableVG.EquippingModel.CATEGORY, 
		"Volcanic Repeater",    
		"The gun could fire more bullets and numbers", 
		"gun4",												
		new PurchaseWithVirtualItem("currency_coin", GUN4_PRIZE) 	 
		);
	
	public static VirtualGood GUN4_UP1 = new UpgradeVG(
		"gun4",											//Assign to GUN4_GOOD always
		"gun4_up2", 											// next upgrade
		null,											// previous upgrade
		"Gun1 Upgrade Level 1",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun4_up1",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN4_UP1_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN4_UP2 = new UpgradeVG(
		"gun4",											//Assign to GUN4_GOOD always
		"gun4_up3", 											// next upgrade
		"gun4_up1",											// previous upgrade
		"Gun1 Upgrade Level 2",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun4_up2",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN4_UP2_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN4_UP3 = new UpgradeVG(
		"gun4",											//Assign to GUN4_GOOD always
		null, 											// next upgrade
		"gun4_up2",											// previous upgrade
		"Gun1 Upgrade Level 3",    											// name
		"The gun could fire more bullets and numbers", // description
		"gun4_up3",													// item id
		new PurchaseWithVirtualItem("currency_coin", GUN4_UP3_PRIZE) 	    // the way this virtual good is purchased
		);
	
	public static VirtualGood GUN4_BULLET = new SingleUseVG(			    
		"Bullet",											// name
		"One bullet of gun 4",    							// description
		"gun4_bullet",										// item id
		new PurchaseWithVirtualItem("currency_coin", 1) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN4_CLIP = new SingleUseVG( 				    
		"Clip",												// name
		"One Clip bullet of gun 4",    						// description
		"gun4_clip",										// item id
		new PurchaseWithVirtualItem("currency_coin", 150) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN4_UP0_PACK_CLIPS = new SingleUsePackVG(			    
		"gun4_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 4",    						// description
		"gun4_up0_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN4_UP0_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN4_UP1_PACK_CLIPS = new SingleUsePackVG(			    
		"gun4_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 4",    						// description
		"gun4_up1_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN4_UP1_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN4_UP2_PACK_CLIPS = new SingleUsePackVG(			    
		"gun4_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 4",    						// description
		"gun4_up2_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN4_UP2_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood GUN4_UP3_PACK_CLIPS = new SingleUsePackVG(			    
		"gun4_clip",										// good item id
		(6),												// Amount
		"6 Clip",    										// name
		"6 Clip bullet of gun 4",    						// description
		"gun4_up3_pack",									// item id
		new PurchaseWithVirtualItem("currency_coin", GUN4_UP3_CLIP_PRIZE) 	    // the way this virtual good is purchased
		);
		
	/// <summary>
	/// The explosives are single-use goods, counted and spent one at a time.
	/// </summary>
	public static VirtualGood BOMB_SMOKE = new SingleUseVG(			    
		"Smoke",											// name
		"Bomb Smoke",    										// description
		"bomb_smoke",										// item id
		new PurchaseWithVirtualItem("currency_coin", 75) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood BOMB_DYNAMITE = new SingleUseVG(			    
		"Dynamite",											// name
		"Dynamite",    										// description
		"bomb_dynamite",										// item id
		new PurchaseWithVirtualItem("currency_coin", 150) 	    // the way this virtual good is purchased
		);
		
	public static VirtualGood BOMB_INCENDIARY = new SingleUseVG(			    
		"Incendiary",											// name
		"Bomb Fire",    										// description
		"bomb_incendiary",										// item id
		new PurchaseWithVirtualItem("currency_coin", 120) 	    // the way this virtual good is purchased
		);
	
	/// <summary>
	/// Every id in a category must be an item returned by GetGoods.
	/// </summary>
	public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
		"General", new List<string>(new string[] { GUN0_ITEM_ID, GUN1_ITEM_ID, NO_ADS_LIFETIME_PRODUCT_ID })
		);
	
	public static VirtualCategory WEAPONS_CATEGORY = new VirtualCategory(
		"Weapon", new List<string>(new string[] { GUN0_ITEM_ID, GUN1_ITEM_ID, GUN2_ITEM_ID })
		);

	/// <summary>
	/// This is bought with real money through the market, not with coins. As a LifetimeVG, it stays
	/// owned once bought.
	/// </summary>
	public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
		"No Ads",														         // name
		"No More Ads!",            	  // description
		"cowboy_no_ads",														 // item id
		new PurchaseWithMarket("cowboy_no_ads", 0.99)  // the way this virtual good is purchased
		);

	/**
	 * @see IStoreAssets#GetVersion()
	 */
	public int GetVersion(){
		// The store compares this number with the one it saved earlier. Raise it whenever any
		// asset above changes, so that the new definitions replace the stored ones.
		return 8;
	}

	/**
	 * @see IStoreAssets#GetCurrencies()
	 */
	public VirtualCurrency[] GetCurrencies(){
		return new VirtualCurrency[]{COINS_CURRENCY};
	}

	/**
	 * @see IStoreAssets#GetGoods()
	 */
	public VirtualGood[] GetGoods() {
		// Only the goods listed here are known to the store. An item defined above but left out of
		// this list cannot be bought, and no upgrade or pack can refer to it. Every id named in an
		// upgrade chain or a pack must appear here.
		return new VirtualGood[] {GUN0_GOOD,GUN0_UP1,GUN0_UP2,GUN0_UP3,GUN0_BULLET,GUN0_CLIP,GUN0_UP0_PACK_CLIPS,GUN0_UP1_PACK_CLIPS,GUN0_UP2_PACK_CLIPS,GUN0_UP3_PACK_CLIPS,GUN1_GOOD,GUN1_UP1,GUN1_UP2,GUN1_UP3,GUN1_BULLET,GUN1_CLIP,GUN1_UP0_PACK_CLIPS,GUN1_UP1_PACK_CLIPS,GUN1_UP2_PACK_CLIPS,GUN1_UP3_PACK_CLIPS,GUN2_GOOD,GUN2_UP1,GUN2_UP2,GUN2_UP3,GUN2_BULLET,GUN2_CLIP,GUN2_UP0_PACK_CLIPS,GUN2_UP1_PACK_CLIPS,GUN2_UP2_PACK_CLIPS,GUN2_UP3_PACK_CLIPS,GUN3_GOOD,GUN3_UP1,GUN3_UP2,GUN3_UP3,GUN3_BULLET,GUN3_CLIP,GUN3_UP0_PACK_CLIPS,GUN3_UP1_PACK_CLIPS,GUN3_UP2_PACK_CLIPS,GUN3_UP3_PACK_CLIPS,GUN4_GOOD,GUN4_UP1,GUN4_UP2,GUN4_UP3,GUN4_BULLET,GUN4_CLIP,GUN4_UP0_PACK_CLIPS,GUN4_UP1_PACK_CLIPS,GUN4_UP2_PACK_CLIPS,GUN4_UP3_PACK_CLIPS,BOMB_SMOKE,BOMB_DYNAMITE,BOMB_INCENDIARY,PLAYER_BAG_3_SLOT,PLAYER_BAG_UPGRADE,PLAYER_SPEED,PLAYER_SPEED_UPGRADE_1,PLAYER_SPEED_UPGRADE_2,PLAYER_SPEED_UPGRADE_3,PLAYER_SPEED_UPGRADE_4,PLAYER_SPEED_UPGRADE_5,PLAYER_HEALTH,PLAYER_HEALTH_UPGRADE_1,PLAYER_HEALTH_UPGRADE_2,PLAYER_HEALTH_UPGRADE_3,PLAYER_HEALTH_UPGRADE_4,PLAYER_HEALTH_UPGRADE_5,PLAYER_HEALTH_UPGRADE_6,PLAYER_HEALTH_UPGRADE_7,PLAYER_HEALTH_UPGRADE_8,PLAYER_HEALTH_UPGRADE_9,PLAYER_HEALTH_UPGRADE_10,NO_ADS_LTVG};
	}
	
	/**
	 * @see IStoreAssets#GetCurrencyPacks()
	 */
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		// Only the packs listed here are offered for sale.
		return new VirtualCurrencyPack[] {COIN_5K,COIN_12K,COIN_35K,COIN_80K};
	}
	
	/**
	 * @see IStoreAssets#GetCategories()
	 */
	public VirtualCategory[] GetCategories() {
		// Each category listed here groups the ids given in its definition.
		return new VirtualCategory[] {GENERAL_CATEGORY,WEAPONS_CATEGORY};
	}
}
