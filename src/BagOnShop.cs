/*
 * Runs the shop's weapon bag: four slots, two open at first and more once the "player_bag" store
 * item is owned or upgraded. The highlighted slot, held in _selectIndex, is where the next chosen
 * gun or bomb goes. SelectWeapon and BoughtItem fill it, clear any other slot holding the same
 * item, and save each slot's id under the "weapon_slect" keys that the in-match bag reads. Item
 * rows call SetWeaponSelect at start to register their tick image for the slot they are saved in.
 * Cleared slots hold the string "null", and OnDestroy writes PlayerPrefs to disk.
 */
using System.Collections;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public class BagOnShop : MonoBehaviour
{
    public Image[] weaponSlot;
    public Image[] borderSlot;
    public GameObject slot3Buy;
    public GameObject slot4Buy;
    public Text[] numBullet;
    public SpriteRenderer weaponRenderer;
    /// <summary>
    /// Tick image of the item row now in each slot, so it can be switched off when that slot is
    /// replaced.
    /// </summary>
    private Image[] weaponsTick;

    public static BagOnShop instance;

    [HideInInspector]
    public string[] weapons;

    /// <summary>
    /// Highlighted slot, always below _slots.
    /// </summary>
    private int _selectIndex = 0;
    protected int currentWeapon;

    /// <summary>
    /// Count of open slots; the loops over slots stop here.
    /// </summary>
    private int _slots = 2;
    public int slots { set { _slots = value; } }
    private void Awake()
    {
        instance = this;
        this.weapons = new string[4];
        this.weaponsTick = new Image[4];
        // Slot 0 defaults to gun0, the same default BagOnGame uses.
        weapons[0] = PlayerPrefs.GetString("weapon_slect0", "gun0");
        weapons[1] = PlayerPrefs.GetString("weapon_slect1");
        weapons[2] = PlayerPrefs.GetString("weapon_slect2");
        weapons[3] = PlayerPrefs.GetString("weapon_slect3");

        // This orange border marks the highlighted slot.
        this.borderSlot[0].color = new Color(244f / 255.0f, 150.0f / 255.0f, 44f / 255.0f);
        weaponSlot[1].color = Color.clear;
    }

    private void Start()
    {
        weaponSlot[0].sprite = Resources.Load<Sprite>(weapons[0]);
        weaponRenderer.sprite = weaponSlot[0].sprite;
        StartCoroutine(InitSlot());
    }

    private IEnumerator InitSlot()
    {
        yield return new WaitForEndOfFrame();
        // Owning one bag item opens the third slot.
        if (StoreInfo.GetItemByItemId("player_bag").GetBalance() != 0)
        {
            _slots = 3;
            slot3Buy.SetActive(false);
            weaponSlot[2].color = Color.clear;
        }

        // Checked after the balance, so a bag upgrade raises the count to 4.
        if (StoreInventory.GetGoodUpgradeLevel("player_bag") != 0)
        {
            _slots = 4;
            slot4Buy.SetActive(false);
            weaponSlot[3].color = Color.clear;
        }
    }

    public void Select(int index)
    {
        // Inside the open slots, just moves the highlight; otherwise offers the next slot for
        // sale.
        if (index < _slots)
        {
            borderSlot[_selectIndex].color = Color.white;
            _selectIndex = index;
            borderSlot[_selectIndex].color = new Color(244f / 255.0f, 150.0f / 255.0f, 44f / 255.0f);
        }
        else if (StoreInfo.GetItemByItemId("player_bag").GetBalance() == 0)
        {
            //Mua Slot 3
            Popup.instance.ShowPopupTwo("THE SLOT 3RD: 5,000 COINS\nWOULD YOU LIKE TO BUY THIS?", string.Empty, "CANCEL", "OK", Popup.PopupState.BuySlot);
        }
        else
        {
            // Reached when the bag item is already owned, so the offer is for the fourth slot.
            Popup.instance.ShowPopupTwo("THE SLOT 4TH: 10,000 COINS\nWOULD YOU LIKE TO BUY THIS?", string.Empty, "CANCEL", "OK", Popup.PopupState.BuySlot);
        }
    }

    public void ActiveSlot(int index)
    {
        // Opens one more slot by raising the count, so slots are taken as opening in order.
        this._slots++;
        Debug.Log("Active Slot: "+ _slots);
        this.weaponSlot[index].color = Color.clear;
        if (index == 3)
        {
            slot4Buy.SetActive(false);
        }
        else
        {
            slot3Buy.SetActive(false);
        }
    }

    /// <summary>
    /// Looks at every open slot except selectIndex, because that one is about to be replaced.
    /// </summary>
    public bool CheckOnceGun(int selectIndex)
    {
        for (int i = 1; i < _slots; i++)
        {
            // Example: with 3 open slots and selectIndex 1, this checks slot 2 and then slot 0.
            if (weapons[(selectIndex + i) % _slots].StartsWith("gun"))
            {
                return true;
            }
        }
        return false;
    }

    public void SelectWeapon(string weaponID, Image tick, int balance, int clipBalance = 0, int selectIndex = -1)
    {
        // A zero balance means the item isn't owned, so nothing is placed.
        if (balance == 0) return;
        // -1 means use the highlighted slot.
        if (selectIndex == -1) selectIndex = _selectIndex;
        // Keeps at least one gun: a bomb may not replace the last gun in the bag.
        if (weaponID.StartsWith("bomb") && !CheckOnceGun(selectIndex))
        {
            Popup.instance.ShowPopup("You must have at least one gun in bag!", "warning", "close");
            SelectNextSlot();
            return;
        }

        // Clears any slot already holding this item, so it appears in one slot only; that slot is
        // saved as "null".
        for (int i = 0; i < _slots; i++)
        {
            if (weaponID.Equals(weapons[i]))
            {
                weaponsTick[i] = null;
                this.weapons[i] = "null";
                this.weaponSlot[i].color = Color.clear;
                numBullet[i].text = string.Empty;
                PlayerPrefs.SetString("weapon_slect" + i, "null");
                Debug.Log("PlayerPrefsReset: weapon_slect" + i + ", WeaponId :" + weaponID);
                break;
            }
        }
        //reset old select
        if (weaponsTick[selectIndex] != null) weaponsTick[selectIndex].enabled = false;
        // The previous item's tick in the target slot is cleared first, then this item's tick is
        // set.
        tick.enabled = true;
        //set new select
        weaponsTick[selectIndex] = tick;

        this.weapons[selectIndex] = weaponID;
        // Bombs use a sprite named with a "2" suffix and show their count; guns show their clip
        // balance.
        if (weaponID.StartsWith("bomb"))
        {
            numBullet[selectIndex].text = balance.ToString();
            weaponSlot[selectIndex].sprite = Resources.Load<Sprite>(weaponID + "2");
        }
        else
        {
            numBullet[selectIndex].text = clipBalance.ToString();
            weaponSlot[selectIndex].sprite = Resources.Load<Sprite>(weaponID);
        }
        this.weaponSlot[selectIndex].color = Color.white;
        this.weaponRenderer.sprite = this.weaponSlot[selectIndex].sprite;
        // Saves this slot's id for the in-match bag.
        PlayerPrefs.SetString("weapon_slect" + selectIndex, weaponID);
        Debug.Log("PlayerPrefs: weapon_slect" + selectIndex + ", WeaponId :" + weaponID);

        SelectNextSlot();
    }

    private void SelectNextSlot()
    {
        // Moves the highlight one slot forward, wrapping: with 2 open slots, slot 1 goes to 0.
        this.borderSlot[_selectIndex].color = Color.white;
        this._selectIndex++;
        _selectIndex %= _slots;
        this.borderSlot[_selectIndex].color = new Color(244f / 255.0f, 150.0f / 255.0f, 44f / 255.0f);
    }

    /// <summary>
    /// Updates the number shown under the slot holding this item; items not in the bag are ignored.
    /// </summary>
    public void SetClipsBalance(string itemID, int clipBalance)
    {
        for (int i = 0; i < _slots; i++)
        {
            if (itemID.Equals(this.weapons[i]))
            {
                numBullet[i].text = clipBalance.ToString();
                return;
            }
        }
    }

    public void SetClipsOnSlot(string weaponID, int index)
    {
        // The number under a gun is its clip balance, read from the "_clip" store item.
        int _clipBalance = StoreInfo.GetItemByItemId(weaponID + "_clip").GetBalance();
        numBullet[index].text = _clipBalance.ToString();
    }

    /// <summary>
    /// Restores a saved slot at start without saving it again, and moves the highlight one step for
    /// each call.
    /// </summary>
    public void SetWeaponSelect(int index, Image WS, string weaponID)
    {
        this.weaponsTick[index] = WS;
        this.weaponSlot[index].color = Color.white;
        if (weaponID.StartsWith("bomb"))
        {
            int _bombBalance = StoreInfo.GetItemByItemId(weaponID).GetBalance();
            this.weaponSlot[index].sprite = Resources.Load<Sprite>(weaponID + "2");
            // Shows at most 5 bombs, the same cap BagOnGame applies in a match.
            this.numBullet[index].text = Mathf.Min(5, _bombBalance).ToString();
        }
        else
        {
            weaponSlot[index].sprite = Resources.Load<Sprite>(weaponID);
            SetClipsOnSlot(weaponID, index);
        }
        SelectNextSlot();
    }

    public void SlectWeaponInSlot(int slot)
    {
        // Slots without a sprite leave the preview as it is.
        if (this.weaponSlot[slot].sprite != null)
        {
            this.weaponRenderer.sprite = this.weaponSlot[slot].sprite;
        }
    }

    /// <summary>
    /// Places a newly bought item. If it is already in the bag, only its number changes; otherwise
    /// it fills the first cleared slot. With no cleared slot, a gun replaces the highlighted slot
    /// and a bomb is not placed.
    /// </summary>
    public void BoughtItem(string itemId, Image tick, int balance, int clipBalance = 0)
    {
        int _index = CheckItemAlreadyExists(itemId);
        if (_index == -1)
        {
            int index = CheckSlotIsEmpty();
            if (index > -1)
            {
                SelectWeapon(itemId, tick, balance, clipBalance, index);
            }
            else if (itemId.StartsWith("gun"))
            {
                SelectWeapon(itemId, tick, balance, clipBalance, -1);
            }
        }
        else
        {
            // Guns show clip balance and bombs their capped count, as in SelectWeapon.
            SetClipsBalance(itemId, itemId.StartsWith("gun") ? clipBalance : balance);
        }
    }

    private int CheckItemAlreadyExists(string itemId)
    {
        for (int i = 0; i < _slots; i++)
        {
            //neu co tren bag roi => Update bullet
            if (itemId.Equals(this.weapons[i]))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Only slots holding the string "null" count as empty; a slot whose key was never saved reads
    /// as an empty string and is not found here.
    /// </summary>
    private int CheckSlotIsEmpty()
    {
        for (int i = 0; i < _slots; i++)
        {
            if ("null".Equals(this.weapons[i]))
            {
                return i;
            }
        }
        return -1;
    }

    private void OnDestroy()
    {
        // Writes the SetString changes made above to disk.
        PlayerPrefs.Save();
    }
}
