/*
 * Drives one weapon row in the shop. Once the scene has settled, it reads from the Soomla store
 * the weapon's name, upgrade level and stats, plus the balances of the weapon and its clip item,
 * then paints the stars, stat texts and buy or upgrade button. The row keeps its own copies of
 * level and balances. UpGraded and Bought only change those copies and the labels and make no
 * store call, while BuyClip makes its purchase before touching them. BuyOrUpgrade hands the row to
 * the upgrade popup, and selection and clip counts are reported to BagOnShop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Soomla.Store;
public class Items : MonoBehaviour{

    public Text nameItems;
    public Image icon,backGround,tick;
    public Text coin,clip,numberOfClip,damage,reloadTime,shotTime,clipPrize;
    public Button buy,buyClip;
    [HideInInspector]
    public int levelUpgrade;
    public Image star1,star2,star3;
    public string itemID;
    [HideInInspector]
    public string clipId;
    [HideInInspector]
    public int clipBalance;
    [HideInInspector]
    public int itemBalance;
    public Sprite startFull;
    public UpgradeWeapon upgradePopup;
    private int lelvelItem;
    private Weapon weapon;
    private WeaponStruct weaponS;
    // Use this for initialization
    void Start()
    {
        // Clip balance lives under a second store item whose id is the weapon id plus "_clip", so
        // "gun0" reads "gun0_clip".
        clipId = itemID + "_clip";
        StartCoroutine(WaitInit());
    }
    IEnumerator WaitInit()
    {
        // Two end-of-frame waits put the first store reads after the Start calls made in the first
        // frame.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        LoadItem();
        // The four saved slots are checked in order and the first match wins. Only slot 0 has a
        // default, so when nothing has been saved "gun0" is ticked and registered as slot 0.
        if (itemID.Equals(PlayerPrefs.GetString("weapon_slect0", "gun0")))
        {
            tick.enabled = true;
            BagOnShop.instance.SetWeaponSelect(0, tick, itemID);
        }
        else if (itemID.Equals(PlayerPrefs.GetString("weapon_slect1")))
        {
            tick.enabled = true;
            BagOnShop.instance.SetWeaponSelect(1, tick, itemID);
        }
        else if (itemID.Equals(PlayerPrefs.GetString("weapon_slect2")))
        {
            tick.enabled = true;
            BagOnShop.instance.SetWeaponSelect(2, tick, itemID);
        }
        else if (itemID.Equals(PlayerPrefs.GetString("weapon_slect3")))
        {
            tick.enabled = true;
            BagOnShop.instance.SetWeaponSelect(3, tick, itemID);
        }
        else
        {
            tick.enabled = false;
        }
    }
    /// <summary>
    /// Refreshes the whole row from the store. Stats come from the current level, except the
    /// upgrade label, which quotes the prize of the next level. An unowned weapon shows the current
    /// level's prize as its buy price.
    /// </summary>
    public void LoadItem()
    {
         VirtualItem item = StoreInfo.GetItemByItemId(itemID);
         nameItems.text = item.Name;
         icon.sprite = Resources.Load<Sprite>(itemID);
         levelUpgrade = StoreInventory.GetGoodUpgradeLevel(itemID);
         WeaponStruct weaponInfo = Weapon.GetUpgradeInfo(itemID, levelUpgrade);
         itemBalance = StoreInfo.GetItemByItemId(itemID).GetBalance();
         reloadTime.text = weaponInfo.timeReload + "s";
         shotTime.text = weaponInfo.speed + "s";
         clipBalance = StoreInfo.GetItemByItemId(clipId).GetBalance();
         numberOfClip.text = clipBalance.ToString();
         clipPrize.text = weaponInfo.clipPrize.ToString();
         // A balance above zero means owned, so the clip button and background turn white and the
         // clip button is enabled. Otherwise both are greyed and clips cannot be bought.
         if (itemBalance > 0)
         {
             buyClip.enabled = true;
             buyClip.GetComponent<Image>().color = Color.white;
             backGround.color = Color.white;
             // Level 3 is the ceiling: all stars fill and the buy button is disabled with a MAX
             // label, so no next-level info is fetched.
             if (levelUpgrade == 3)
             {
                 star1.sprite = startFull;
                 star2.sprite = startFull;
                 star3.sprite = startFull;
                 buy.enabled = false;
                 buy.GetComponentInChildren<Text>().text = "MAX";
                 buy.GetComponent<Image>().color = Color.gray;
                 clip.text = weaponInfo.clipSize.ToString();
                 damage.text = weaponInfo.damage.ToString();
             }
             else
             {
                 if (levelUpgrade == 1)
                 {
                     star1.sprite = startFull;
                 }
                 else if (levelUpgrade == 2)
                 {
                     star1.sprite = startFull;
                     star2.sprite = startFull;
                 }
                 clip.text = weaponInfo.clipSize.ToString();
                 damage.text = weaponInfo.damage.ToString();
                 // weaponInfo is switched to the next level only after the current stats are
                 // written. For example, at level 1 the label shows the level-2 prize, and 2500
                 // reads "UPGRADE\n2,500 coins".
                 weaponInfo = Weapon.GetUpgradeInfo(itemID, levelUpgrade + 1);
                 buy.GetComponentInChildren<Text>().text = "UPGRADE\n"+weaponInfo.prize.ToString("#,#")+" coins";
             }
         }
         else
         {
             clip.text = weaponInfo.clipSize.ToString();
             damage.text = weaponInfo.damage.ToString();
             buyClip.GetComponent<Image>().color = Color.gray;
             buyClip.enabled = false;
             backGround.color = Color.gray;
             buy.GetComponentInChildren<Text>().text = "BUY\n"+weaponInfo.prize.ToString("#,#")+" coins";
         }
    }
    /// <summary>
    /// Advances the cached level by one and repaints. It makes no store call itself, so the row
    /// matches the store only when the upgrade was applied elsewhere.
    /// </summary>
    public void UpGraded()
    {
        levelUpgrade++;
        WeaponStruct weaponInfo = Weapon.GetUpgradeInfo(itemID, levelUpgrade);
        clipPrize.text = weaponInfo.clipPrize.ToString();
        if (levelUpgrade == 3)
        {
            star1.sprite = startFull;
            star2.sprite = startFull;
            star3.sprite = startFull;
            buy.enabled = false;
            buy.GetComponentInChildren<Text>().text = "MAX";
            buy.GetComponent<Image>().color = Color.gray;
            clip.text = weaponInfo.clipSize.ToString();
            damage.text = weaponInfo.damage.ToString();
        }
        else
        {
            if (levelUpgrade == 1)
            {
                star1.sprite = startFull;
            }
            else if (levelUpgrade == 2)
            {
                star1.sprite = startFull;
                star2.sprite = startFull;
            }

            clip.text = weaponInfo.clipSize.ToString();
            damage.text = weaponInfo.damage.ToString();
            weaponInfo = Weapon.GetUpgradeInfo(itemID, levelUpgrade + 1);
            buy.GetComponentInChildren<Text>().text = "UPGRADE\n" + weaponInfo.prize.ToString("#,#") +" coins";
        }
    }
    /// <summary>
    /// Marks the weapon as owned with a fixed balance of 1 and 6 clips instead of rereading the
    /// store. The same numbers go to BagOnShop so the bag matches the row.
    /// </summary>
    public void Bought()
    {
        itemBalance = 1;
        clipBalance = 6;
        numberOfClip.text = clipBalance.ToString();
        WeaponStruct weaponInfo = Weapon.GetUpgradeInfo(itemID, levelUpgrade);
        buyClip.enabled = true;
        buyClip.GetComponent<Image>().color = Color.white;
        backGround.color = Color.white;
        weaponInfo = Weapon.GetUpgradeInfo(itemID, levelUpgrade + 1);
        buy.GetComponentInChildren<Text>().text = "UPGRADE\n" + weaponInfo.prize.ToString("#,#") + " coins";
        BagOnShop.instance.BoughtItem(itemID,tick,1,6);
    }
    public void BuyOrUpgrade()
    {
        
        Popup.instance.ShowUpgrade();
        // The shared popup is moved onto this row and given the row itself along with its balance
        // and level.
        upgradePopup.transform.position = transform.position;
        upgradePopup.LoadItem(itemID,this,itemBalance,levelUpgrade);
    }
    public void BuyClip()
    {
        try
        {
            // Clip packs depend on the upgrade level, so "gun0" at level 2 buys "gun0_up2_pack".
            // Each pack is counted locally as 6 clips.
            string idClip = itemID + "_up"+levelUpgrade+"_pack";
            // If the purchase throws, the balance lines below are skipped and the popup asks
            // whether to get more coins.
            StoreInventory.BuyItem(idClip);
            clipBalance += 6;
            numberOfClip.text = clipBalance.ToString();
            BagOnShop.instance.SetClipsBalance(itemID, clipBalance);
        }
        catch (InsufficientFundsException e)
        {
            Debug.Log(e.Message);
            Popup.instance.ShowPopupTwo("Not Enough coins !\nwould you like to get more?", string.Empty, "CANCEL", "OK", Popup.PopupState.NotEnoughCoin);
        }
    }
    public void SlectWeapon()
    {
        // Selection is delegated to BagOnShop with this row's tick and cached balances.
        BagOnShop.instance.SelectWeapon(itemID, tick, itemBalance, clipBalance,-1);
    }
}
