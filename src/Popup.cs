using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

/// <summary>
/// The scene's message box: one button, or two whose right button (OK) carries out the state it was
/// opened with. In the shop it also opens the weapon upgrade panel and the free-coins panel.
/// </summary>
public class Popup : MonoBehaviour {

	public enum PopupState {
		BuySlot,
		NotEnoughCoin,
		UpgradeHealth,
		UpgradeSpeed,
		ResetData
	}

	public GameObject panel;
	public Text message;
	public Text title;
	public GameObject oneButton;
	public Text button;
	public GameObject twoButtons;
	public Text left;
	public Text right;
	public GameObject upgradeWeapon;
	public GameObject freeCoins;

	private PopupState state;

	public static Popup instance;

	void Awake(){
		instance = this;
	}

	public void ShowPopup(string message, string title, string button){
		Show(message, title);
		oneButton.SetActive(true);
		twoButtons.SetActive(false);
		this.button.text = button;
	}

	public void ShowPopupTwo(string message, string title, string left, string right, PopupState state){
		Show(message, title);
		oneButton.SetActive(false);
		twoButtons.SetActive(true);
		this.left.text = left;
		this.right.text = right;
		this.state = state;
	}

	void Show(string message, string title){
		panel.SetActive(true);
		this.message.text = message;
		this.title.text = title;
	}

	public void ShowUpgrade(){
		upgradeWeapon.SetActive(true);
	}

	public void HidePopup(){
		panel.SetActive(false);
	}

	public void OK(){
		HidePopup();
		switch(state){
		case PopupState.BuySlot:
			BuySlot();
			break;
		case PopupState.NotEnoughCoin:
			freeCoins.SetActive(true);
			break;
		case PopupState.UpgradeHealth:
			HealthStore.instance.UpGraded();
			break;
		case PopupState.UpgradeSpeed:
			SpeedStore.instance.UpGraded();
			break;
		case PopupState.ResetData:
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
			Application.LoadLevel("map");
			break;
		}
	}

	/// <summary>
	/// The third slot is the bag itself, the fourth its one upgrade.
	/// </summary>
	void BuySlot(){
		try{
			if(StoreInventory.GetItemBalance("player_bag") == 0){
				StoreInventory.BuyItem("player_bag");
				BagOnShop.instance.ActiveSlot(2);
				SlotStore.instance.SetStar(0);
			} else {
				StoreInventory.UpgradeGood("player_bag");
				BagOnShop.instance.ActiveSlot(3);
				SlotStore.instance.SetStar(1);
			}
		} catch(InsufficientFundsException){
			ShowPopupTwo("Not Enough coins !\nwould you like to get more?", string.Empty, "CANCEL", "OK", PopupState.NotEnoughCoin);
		}
	}
}
