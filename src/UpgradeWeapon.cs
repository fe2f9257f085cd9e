/*
 * Shows one weapon's store entry and buys or upgrades it. LoadItem fills the panel and stores the
 * item ID, Items entry and balance that Upgrade reads, so it must run first. A balance above zero
 * means the weapon is owned: the panel shows current stats, next-level gains and an upgrade price,
 * else level 0 stats and a buy price.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

public class UpgradeWeapon : MonoBehaviour {

	public Text nameItems;
	public Image icon;
	public Text clipSize;
	public Text damage;
	public Text reloadTime;
	public Text shotTime;
	public Text clipPrize;
	public Text button;
	public Image star1;
	public Image star2;
	public Image star3;

	public Sprite startFull;
	public Sprite startEmpty;

	private int lelvelItem;

	private string itemID;
	private Vector3 cameraPos;
	private Items itemEntity;

	private int itemBalance;

	public static UpgradeWeapon instance;

	/// <summary>
	/// Only the first panel to wake becomes instance; the camera point is captured once here with
	/// its depth set to 89.
	/// </summary>
	void Awake(){
		if (instance == null) {
			instance = this;
		}
		cameraPos = Camera.main.transform.position;
		cameraPos.z = 89;
	}

	void OnEnable(){
	}

	public void LoadItem(string itemID, Items item,int itemBalance,int level){
		VirtualItem vItem = StoreInfo.GetItemByItemId (itemID);
		this.itemID = itemID;
		itemEntity = item;
		this.itemBalance = itemBalance;

		nameItems.text = vItem.Name;
		icon.sprite = Resources.Load<Sprite> (itemID);
		if (itemBalance > 0) {

			WeaponStruct nextLevel = Weapon.GetUpgradeInfo (itemID, (level + 1));
			WeaponStruct currentLevel = Weapon.GetUpgradeInfo (itemID, (level));

			// Gains are differences between levels, e.g. clip size 10 now and 12 next shows "10 +
			// 2".
			clipSize.text = currentLevel.clipSize + " + " + (nextLevel.clipSize-currentLevel.clipSize);
			damage.text = currentLevel.damage + " + " + (nextLevel.damage-currentLevel.damage);
			reloadTime.text = currentLevel.timeReload + "s";
			shotTime.text = currentLevel.speed + "s";
			clipPrize.text = nextLevel.clipPrize + " coins";
			// Levels 0 to 2 light one to three stars; any other level leaves the stars as they
			// were.
			if (level == 0) {
				star1.sprite = startFull;
				star2.sprite = startEmpty;
				star3.sprite = startEmpty;
			} else if (level == 1) {
				star2.sprite = startFull;
				star1.sprite = startFull;
				star3.sprite = startEmpty;
			} else if (level == 2) {
				star1.sprite = startFull;
				star2.sprite = startFull;
				star3.sprite = startFull;
			}
			button.text = "UPGRADE\n" + nextLevel.prize.ToString("#,#")+" coins";
		} else {
			star1.sprite = startEmpty;
			star2.sprite = startEmpty;
			star3.sprite = startEmpty;
			WeaponStruct nextLevel = Weapon.GetUpgradeInfo (itemID, (0));
			clipSize.text = nextLevel.clipSize+"";
			damage.text = nextLevel.damage+"";
			reloadTime.text = nextLevel.timeReload + "s";
			shotTime.text = nextLevel.speed + "s";
			clipPrize.text = nextLevel.clipPrize + " coins";
			button.text = "BUY\n" + nextLevel.prize.ToString("#,#")+" coins";
		}
	}

	public void Upgrade(){
		try {
			if (itemBalance > 0) {
				StoreInventory.UpgradeGood (itemID);
				itemEntity.UpGraded();
				Popup.instance.HidePopup ();
				gameObject.SetActive (false);

			} else {
				StoreInventory.BuyItem (itemID);
				// A purchase also grants 6 of the clip item whose ID is the weapon ID with "_clip"
				// appended.
				StoreInventory.GiveItem (itemID + "_clip", 6);
				itemEntity.SlectWeapon ();
				Popup.instance.HidePopup ();

				itemEntity.Bought ();
				gameObject.SetActive (false);
			}


		} catch (InsufficientFundsException) {
			// When coins run short the panel stays open and the popup offers more coins.
			Popup.instance.ShowPopupTwo ("Not Enough coins !\nwould you like to get more?",string.Empty, "CANCEL","OK",Popup.PopupState.NotEnoughCoin);
		}
	}

	public void Close(){
		gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		// Covers 5 times deltaTime of the remaining distance each frame, so the panel eases in and
		// slows near the target.
		transform.position = Vector3.Lerp (transform.position, cameraPos, Time.deltaTime * 5f);
	}
}
