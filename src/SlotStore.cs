/*
 * Shows the bag upgrade tile in the shop, with two stars taken from the children Star2 and Star3.
 * After one frame it reads the bag's balance and upgrade level to fill stars and show the next
 * price. SetStar lets other code advance the tile, while UpGrade only forwards to BagOnShop.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Soomla.Store;
public class SlotStore : MonoBehaviour {
    public Sprite full;
    private Image[] star = new Image[2];
    public Button upgrade;
    public Text coins;
    public static SlotStore instance;
    void Awake()
    {
        instance = this;
        for (int i = 2; i < 4; i++)
        {
            star[i-2] = transform.FindChild("Star" + i).GetComponent<Image>();
        }
    }
    // Use this for initialization
    void Start () {
        StartCoroutine(WaitInit());
	}
    IEnumerator WaitInit()
    {
        yield return new WaitForEndOfFrame();
        // There are three states. Owned at level 0 shows one star and 10000. Level 1 fills both
        // stars and disables the button. Anything else shows the 5,000 purchase price.
        if (StoreInfo.GetItemByItemId("player_bag").GetBalance()==1 && StoreInventory.GetGoodUpgradeLevel("player_bag") == 0)
        {
            star[0].sprite = full;
            coins.text = GetCoins(1) + " COINS";
        }else if (StoreInventory.GetGoodUpgradeLevel("player_bag") == 1)
        {
            star[0].sprite = full;
            star[1].sprite = full;
            upgrade.enabled = false;
            upgrade.GetComponent<Image>().color = Color.gray;
            coins.enabled = false;
        }else
        {
            coins.text = GetCoins(0).ToString("#,#") + " COINS";
        }
    }
	public void SetStar(int id)
    {
        star[id].sprite = full;
        if (id==1)
        {
            upgrade.enabled = false;
            upgrade.GetComponent<Image>().color = Color.gray;
            coins.enabled = false;
        }
        else
        {
            coins.text = GetCoins(1).ToString("#,#") + " COINS";
        }
    }
    public void UpGrade()
    {
        BagOnShop.instance.Select(4);
    }
    int GetCoins(int upgraded)
    {
        int[] coins = { 5000, 10000 };
        return coins[upgraded];
    }
    
}
