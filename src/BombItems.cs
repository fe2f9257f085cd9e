/*
 * Shows one bomb row in the shop. After two end-of-frame waits it fills its labels from the store
 * item and fixed display tables, then checks the four saved bag keys; if this bomb is saved in
 * one, it ticks itself and registers with BagOnShop for that slot. Buying and selecting pass the
 * bag a count capped at 5.
 */
using System.Collections;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public class BombItems : MonoBehaviour
{

    public Text nameItems;
    public Image icon;
    public Image backGround;
    public Image tick;
    public Text numberOfBomb;
    public Text damage;
    public Text bombPrize;
    public Text range;
    public Text timeExist;
    public Button buy;
    public string itemID;
    [HideInInspector]
    public int bombBalance;
    /// <summary>
    /// Display strings keyed by item id; ids not listed leave the matching label empty.
    /// </summary>
    private Dictionary<string, string> bomb_prize = new Dictionary<string, string>()
    {
        {"bomb_smoke","75"},
        {"bomb_dynamite","150"},
        {"bomb_incendiary","120"},
    };
    private Dictionary<string, string> bomb_damage = new Dictionary<string, string>()
    {
        {"bomb_smoke","10"},
        {"bomb_dynamite","50 "},
        {"bomb_incendiary","10/s"},
    };
    private Dictionary<string, string> bomb_range = new Dictionary<string, string>()
    {
        {"bomb_smoke","6 m"},
        {"bomb_dynamite","3.5 m"},
        {"bomb_incendiary","3.5 m"},
    };
    private Dictionary<string, string> bomb_time = new Dictionary<string, string>()
    {
        {"bomb_smoke","8 s"},
        {"bomb_dynamite","0 s"},
        {"bomb_incendiary","5 s"},
    };

    void Start()
    {
        StartCoroutine(WaitInit());
    }

    private IEnumerator WaitInit()
    {
        yield return new WaitForEndOfFrame();
        // Two waits, one more than the bag's slot setup coroutine waits before opening slots.
        yield return new WaitForEndOfFrame();
        LoadItem();

        // Keys are checked in slot order and the first match wins.
        if (this.itemID.Equals(PlayerPrefs.GetString("weapon_slect0", "gun0")))
        {
            tick.enabled = true;
            BagOnShop.instance.SetWeaponSelect(0, tick, this.itemID);
        }
        else if (this.itemID.Equals(PlayerPrefs.GetString("weapon_slect1")))
        {
            tick.enabled = true;
            BagOnShop.instance.SetWeaponSelect(1, tick, this.itemID);
        }
        else if (this.itemID.Equals(PlayerPrefs.GetString("weapon_slect2")))
        {
            tick.enabled = true;
            BagOnShop.instance.SetWeaponSelect(2, tick, this.itemID);
        }
        else if (this.itemID.Equals(PlayerPrefs.GetString("weapon_slect3")))
        {
            tick.enabled = true;
            BagOnShop.instance.SetWeaponSelect(3, tick, this.itemID);
        }
        else
        {
            tick.enabled = false;
        }
    }

    public void LoadItem()
    {
        VirtualItem item = StoreInfo.GetItemByItemId(this.itemID);
        this.nameItems.text = item.Name;
        this.icon.sprite = Resources.Load<Sprite>(this.itemID);
        this.bombBalance = StoreInfo.GetItemByItemId(this.itemID).GetBalance();
        this.numberOfBomb.text = this.bombBalance.ToString();
        string value;
        // TryGetValue sets value to null for an unknown id, so the label gets null.
        bomb_prize.TryGetValue(itemID, out value);
        this.bombPrize.text = value;
        bomb_damage.TryGetValue(itemID, out value);
        damage.text = value;
        bomb_range.TryGetValue(itemID, out value);
        range.text = value;
        bomb_time.TryGetValue(itemID, out value);
        timeExist.text = value;
    }

    public void Bought()
    {
        try
        {
            // Soomla throws InsufficientFundsException when coins are short, so the count and bag
            // updates below are skipped.
            StoreInventory.BuyItem(this.itemID);
            // Counts up locally instead of reading the store balance again.
            this.numberOfBomb.text = (++this.bombBalance).ToString();
            BagOnShop.instance.BoughtItem(this.itemID, this.tick, Mathf.Min(bombBalance, 5));
        }
        catch (InsufficientFundsException exs)
        {
            Debug.Log(exs.Message);
            Popup.instance.ShowPopupTwo("Not Enough coins !\nwould you like to get more?", string.Empty, "CANCEL", "OK", Popup.PopupState.NotEnoughCoin);
        }
    }

    public void SlectBomb()
    {
        // A zero balance makes SelectWeapon return without changing the bag.
        BagOnShop.instance.SelectWeapon(this.itemID, this.tick, Mathf.Min(bombBalance, 5));
    }
}
