/*
 * Drives a ten-star health upgrade panel from the player_health upgrade level in the Soomla store.
 * Start collects the stars and reads the level after the first frame; UpGraded buys one level and
 * refreshes the stars, health value and next price.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Soomla.Store;
using System.Collections.Generic;

public class HealthStore : MonoBehaviour 
{
	private Image[] stars = new Image[10];
	public Sprite full;
	public Button upgrade;
	public Text coins;

	public Text healthProfile;
	/// <summary>
	/// Current upgrade level, 0 to 10; also the index of the next star to fill.
	/// </summary>
	int healthUpgraded;
	public static HealthStore instance;

	void Awake()
	{
		instance = this;
	}

	void Start () 
	{
		for (int i = 0; i < 10; i++)
			stars [i] = transform.FindChild ("Star" + i).GetComponent<Image> ();
		StartCoroutine (WaitInit ());
	}
		
	IEnumerator WaitInit()
	{
		yield return new WaitForEndOfFrame ();
		healthUpgraded = StoreInventory.GetGoodUpgradeLevel ("player_health");
		// Level 3 shows 100 + 3 × 20 = 160.
		healthProfile.text = (100+healthUpgraded * 20) + "";
		for (int a = 0; a < healthUpgraded; a++)
			stars [a].sprite = full;
		if (healthUpgraded == 10) 
		{
			upgrade.enabled = false;
			upgrade.GetComponent<Image> ().color = Color.gray;
			coins.enabled = false;
		}
		else
			coins.text = GetCoins (healthUpgraded + 1).ToString("#,#") + " COINS";
	}

	public void UpGrade()
	{
		Popup.instance.ShowPopupTwo ("PLEASE CONFIRM YOUR UPGRADE!", "", "CANCEL", "UPGRADE", Popup.PopupState.UpgradeHealth);
	}

	public void UpGraded()
	{
		try
		{
			StoreInventory.UpgradeGood ("player_health");
			// Filled before the increment because the level indexes the first empty star; a failed
			// purchase throws before this.
			stars [healthUpgraded].sprite = full;
			healthUpgraded++;
			healthProfile.text = (100+healthUpgraded * 20) + ""; 
			if (healthUpgraded == 10) 
			{
				upgrade.enabled = false;
				upgrade.GetComponent<Image> ().color = Color.gray;
				coins.enabled = false;
			}
			else
				coins.text = GetCoins (healthUpgraded + 1).ToString("#,#") + " COINS";
		}
		catch (InsufficientFundsException)
		{
			Popup.instance.ShowPopupTwo ("Not Enough coins !\nwould you like to get more?", "", "CANCEL", "OK", Popup.PopupState.NotEnoughCoin);
		}
	}

	private int GetCoins(int upgraded)
	{
		// Callers pass the next level, so at level 0 the price is 500 × 2 = 1000.
		return 500 * (upgraded + 1);
	}
}
