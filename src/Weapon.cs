using UnityEngine;
using Soomla.Store;

/// <summary>
/// Stats of one gun at one upgrade level; the prices are coins.
/// </summary>
public struct WeaponStruct {
	public int clipSize;
	public float damage;
	public float timeReload;
	public float speed;
	public int clipPrize;
	public int prize;

	public WeaponStruct(int clipSize, float damage, float timeReload, float speed, int clipPrize, int prize){
		this.clipSize = clipSize;
		this.damage = damage;
		this.timeReload = timeReload;
		this.speed = speed;
		this.clipPrize = clipPrize;
		this.prize = prize;
	}
}

/// <summary>
/// The five guns by upgrade level 0 to 3. Clip size and damage grow with the level; the prize is the
/// gun's price at level 0 and the upgrade's price after, and clipPrize the price of that level's pack.
/// </summary>
public class Weapon {

	static WeaponStruct[][] guns = {
		new WeaponStruct[]{
			new WeaponStruct(6, 20, 1.5f, 0.5f, StoreAssets.GUN0_UP0_CLIP_PRIZE, StoreAssets.GUN0_PRIZE),
			new WeaponStruct(7, 24, 1.5f, 0.5f, StoreAssets.GUN0_UP1_CLIP_PRIZE, StoreAssets.GUN0_UP1_PRIZE),
			new WeaponStruct(8, 28, 1.5f, 0.5f, StoreAssets.GUN0_UP2_CLIP_PRIZE, StoreAssets.GUN0_UP2_PRIZE),
			new WeaponStruct(10, 32, 1.5f, 0.5f, StoreAssets.GUN0_UP3_CLIP_PRIZE, StoreAssets.GUN0_UP3_PRIZE)
		},
		new WeaponStruct[]{
			new WeaponStruct(6, 30, 1.8f, 0.6f, StoreAssets.GUN1_UP0_CLIP_PRIZE, StoreAssets.GUN1_PRIZE),
			new WeaponStruct(7, 35, 1.8f, 0.6f, StoreAssets.GUN1_UP1_CLIP_PRIZE, StoreAssets.GUN1_UP1_PRIZE),
			new WeaponStruct(8, 40, 1.8f, 0.6f, StoreAssets.GUN1_UP2_CLIP_PRIZE, StoreAssets.GUN1_UP2_PRIZE),
			new WeaponStruct(9, 46, 1.8f, 0.6f, StoreAssets.GUN1_UP3_CLIP_PRIZE, StoreAssets.GUN1_UP3_PRIZE)
		},
		new WeaponStruct[]{
			new WeaponStruct(8, 35, 2f, 0.4f, StoreAssets.GUN2_UP0_CLIP_PRIZE, StoreAssets.GUN2_PRIZE),
			new WeaponStruct(10, 40, 2f, 0.4f, StoreAssets.GUN2_UP1_CLIP_PRIZE, StoreAssets.GUN2_UP1_PRIZE),
			new WeaponStruct(12, 46, 2f, 0.4f, StoreAssets.GUN2_UP2_CLIP_PRIZE, StoreAssets.GUN2_UP2_PRIZE),
			new WeaponStruct(14, 52, 2f, 0.4f, StoreAssets.GUN2_UP3_CLIP_PRIZE, StoreAssets.GUN2_UP3_PRIZE)
		},
		new WeaponStruct[]{
			new WeaponStruct(2, 45, 1f, 0.7f, StoreAssets.GUN3_UP0_CLIP_PRIZE, StoreAssets.GUN3_PRIZE),
			new WeaponStruct(3, 50, 1f, 0.7f, StoreAssets.GUN3_UP1_CLIP_PRIZE, StoreAssets.GUN3_UP1_PRIZE),
			new WeaponStruct(4, 55, 1f, 0.7f, StoreAssets.GUN3_UP2_CLIP_PRIZE, StoreAssets.GUN3_UP2_PRIZE),
			new WeaponStruct(5, 60, 1f, 0.7f, StoreAssets.GUN3_UP3_CLIP_PRIZE, StoreAssets.GUN3_UP3_PRIZE)
		},
		new WeaponStruct[]{
			new WeaponStruct(10, 15, 2.2f, 0.25f, StoreAssets.GUN4_UP0_CLIP_PRIZE, StoreAssets.GUN4_PRIZE),
			new WeaponStruct(12, 18, 2.2f, 0.25f, StoreAssets.GUN4_UP1_CLIP_PRIZE, StoreAssets.GUN4_UP1_PRIZE),
			new WeaponStruct(14, 21, 2.2f, 0.25f, StoreAssets.GUN4_UP2_CLIP_PRIZE, StoreAssets.GUN4_UP2_PRIZE),
			new WeaponStruct(16, 24, 2.2f, 0.25f, StoreAssets.GUN4_UP3_CLIP_PRIZE, StoreAssets.GUN4_UP3_PRIZE)
		}
	};

	/// <summary>
	/// id is "gun0" to "gun4".
	/// </summary>
	public static WeaponStruct GetUpgradeInfo(string id, int level){
		return guns[int.Parse(id.Substring(3))][level];
	}

	/// <summary>
	/// The gun at its current upgrade level.
	/// </summary>
	public static WeaponStruct GetUpgradeInfo(string id){
		return GetUpgradeInfo(id, StoreInventory.GetGoodUpgradeLevel(id));
	}
}
