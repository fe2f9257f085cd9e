/*
 * Shows the player speed upgrade tile: five stars, a speed figure of 100 plus 10 per level, and
 * the next price. UpGrade only opens a confirmation popup, and UpGraded performs the store upgrade
 * and repaints. At level 5 the button is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Soomla.Store;
public class SpeedStore : MonoBehaviour {
    public Sprite full;
    private Image[] stars = new Image[5];
    public Button upgrade;
    public Text coins, speedProfile;
    private int speedUpgraded;
    public static SpeedStore instance;
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start () {
        for (int i = 0; i < 5; i++)
        {
            stars[i] = transform.FindChild("Star" + i).GetComponent<Image>();
        }
        StartCoroutine(WaitInit());
    }
    IEnumerator WaitInit()
    {
        yield return new WaitForEndOfFrame();
        speedUpgraded = StoreInventory.GetGoodUpgradeLevel("player_speed");
        // For example, level 3 shows 130.
        speedProfile.text = (100 + speedUpgraded * 10)+(string.Empty);
        for (int i=0;i< speedUpgraded;i++)
        {
            stars[i].sprite = full; 
        }
        if (speedUpgraded==5)
        {
            upgrade.enabled = false;
            upgrade.GetComponent<Image>().color = Color.gray;
            coins.enabled = false;
        }else
        {
            // The price is read one index ahead of the level, so level 0 shows 3,000 and level 4
            // shows 10,000.
            coins.text = GetCoins(speedUpgraded+1).ToString("#,#") + " COINS";
        }
    }
    public void UpGrade()
    {
        Popup.instance.ShowPopupTwo("PLEASE CONFIRM YOUR UPGRADE!",string.Empty, "CANCEL", "UPGRADE", Popup.PopupState.UpgradeSpeed);
    }
    public void UpGraded()
    {
        try
        {
            // The UI changes follow the store call, so an InsufficientFundsException leaves stars,
            // level and price untouched.
            StoreInventory.UpgradeGood("player_speed");
            // The star is filled before the increment, so going up from level 2 fills the third
            // star.
            stars[speedUpgraded].sprite = full;
            speedUpgraded++;
            speedProfile.text = (100 + speedUpgraded * 10) + (string.Empty); ; 
            if (speedUpgraded == 5)
            {
                upgrade.enabled = false;
                upgrade.GetComponent<Image>().color = Color.gray;
                coins.enabled = false;
            }
            else
            {
                coins.text = GetCoins(speedUpgraded + 1).ToString("#,#") + " COINS";
            }
        }
        catch (InsufficientFundsException)
        {
            Popup.instance.ShowPopupTwo("Not Enough coins !\nwould you like to get more?", string.Empty, "CANCEL", "OK", Popup.PopupState.NotEnoughCoin);
        }
    }
    int GetCoins(int upgraded)
    {
        int[] coins = { 2000, 3000, 3500,4500,6500,10000 };
        return coins[upgraded];
    }

}
