/*
 * Tracks in-match ammunition and bomb stock for the weapons saved in the shop bag, and settles the
 * difference with the store at game over. Awake reads the four saved slot keys and splits them
 * into a packed gun list and a packed bomb list. Init loads each item's store balance into the
 * lower half of the count arrays and copies it into the upper half as the starting baseline.
 * Firing, switching and pickups then change only the lower half, and onGameOver takes or gives the
 * difference to the store, once.
 */
using Soomla.Store;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BagOnGame : MonoBehaviour
{
    public Image buttonSwitch;
    public Image bombSwitch;
    public Text bulletText;
    public Text bombText;
    public Image borderGun;
    public Image borderBomb;

    [HideInInspector]
    public string[] weapons;

    [HideInInspector]
    public string[] bombs;

    /// <summary>
    /// Index into the packed gun list, kept in 0..gunSlots-1 by NextWeapon.
    /// </summary>
    protected int currentWeapon;
    private int currentBomb;
    /// <summary>
    /// Indexes 0-3 hold the live bullet count per gun slot and 4-7 the balance read at start; clips
    /// and No_Bomb use the same layout.
    /// </summary>
    private int[] bullets;
    private int[] clips;
    private int[] No_Bomb;
    /// <summary>
    /// Number of guns and bombs found in the saved slots; the loops in this class run only up to
    /// these counts.
    /// </summary>
    private int gunSlots;
    private int bombSlots;
    /// <summary>
    /// Index picked by the last GetRandomWeaponID call.
    /// </summary>
    private int randomCLipID;
    private bool bomber = false;

    public static BagOnGame instance;
    /// <summary>
    /// Set on the first onGameOver call so the store is settled once per match.
    /// </summary>
    private bool statistically;

    private void Awake()
    {
        weapons = new string[4];
        bombs = new string[4];
        instance = this;
        for (int i = 0; i < 4; i++)
        {
            // Slot 0 holds gun0 until the shop saves another choice, as the shop shows it.
            weapons[i] = PlayerPrefs.GetString("weapon_slect" + i, i == 0 ? "gun0" : "");
            // Skips keys that were never saved and slots the shop cleared by writing "null".
            if (!string.IsNullOrEmpty(weapons[i]) && !"null".Equals(weapons[i]))
            {
                if (weapons[i].StartsWith("bomb"))
                {
                    bombs[bombSlots] = weapons[i];
                    bombSlots++;
                }
                else
                {
                    // Packs guns to the front in place; gunSlots never exceeds i here, so no
                    // unread entry is overwritten, though entries from gunSlots upward keep their
                    // earlier reads.
                    weapons[gunSlots] = weapons[i];
                    gunSlots++;
                }
            }
        }
        // Eight entries: four live counts followed by four starting copies.
        bullets = new int[8];
        clips = new int[8];
        No_Bomb = new int[8];
    }

    private void Start()
    {
        SelectBomber(false);
        StartCoroutine(Init());
    }

    private IEnumerator Init()
    {
        // Defers the store reads until the end of the first frame.
        yield return new WaitForEndOfFrame();

        for (int i = 0; i < gunSlots; i++)
        {
            bullets[i] = StoreInfo.GetItemByItemId(weapons[i] + "_bullet").GetBalance();
            // Baseline copy; onGameOver compares it with the live count at index i.
            bullets[i + 4] = bullets[i];
            Debug.Log(weapons[i] + "_bullet: " + bullets[i]);
            clips[i] = StoreInfo.GetItemByItemId(weapons[i] + "_clip").GetBalance();
            clips[i + 4] = clips[i];
            Debug.Log(weapons[i] + "_clip: " + clips[i]);
        }
        for (int i = 0; i < bombSlots; i++)
        {
            // Only up to 5 of each bomb come into a match, so a balance of 12 starts at 5 and the
            // baseline is 5 too.
            No_Bomb[i] = Mathf.Min(StoreInfo.GetItemByItemId(bombs[i]).GetBalance(), 5);
            No_Bomb[i + 4] = No_Bomb[i];
        }

        // bombs[0] is still null when no bomb was saved, which hides the bomb button.
        if (!string.IsNullOrEmpty(bombs[0]))
        {
            this.bombSwitch.sprite = Resources.Load<Sprite>(bombs[0]);
            this.bombText.text = No_Bomb[0].ToString();
        }
        else
        {
            this.bombSwitch.enabled = false;
            this.bombText.text = string.Empty;
        }
        buttonSwitch.sprite = Resources.Load<Sprite>(weapons[0]);

        // GetBullet returns 0 only when the magazine is empty but clips remain (it returns -1 when
        // both are gone), so this loads one clip before play starts.
        if (GetBullet() == 0)
        {
            UpdateBullet();
        }
        currentWeapon = 0;
    }

    public void SelectBomber(bool bomber)
    {
        if (bomber)
        {
            this.borderGun.enabled = false;
            this.borderBomb.enabled = true;
        }
        else
        {
            this.borderGun.enabled = true;
            this.borderBomb.enabled = false;
        }
    }

    private int NextWeapon()
    {
        this.currentWeapon++;
        // Wraps around the guns: with 3 guns, index 2 becomes 3 % 3 = 0.
        return this.currentWeapon %= gunSlots;
    }

    public void onGameOver()
    {
        if (this.statistically) return;
        this.statistically = true;

        for (int i = 0; i < gunSlots; i++)
        {
            // Positive means used: started with 30 bullets, now 12, so 18 are taken. Negative
            // means more than at start, which is given back.
            int _bullet = bullets[i + 4] - bullets[i];
            Debug.Log("weaponId: " + this.weapons[i] + ", bullet current: " + bullets[i] + ", bullet Start: " + bullets[i + 4] + ", bullet Use: " + _bullet);
            if (_bullet > 0)
            {
                StoreInventory.TakeItem(this.weapons[i] + "_bullet", _bullet);
            }
            else  if (_bullet < 0)
            {
                StoreInventory.GiveItem(this.weapons[i] + "_bullet", -_bullet);
            }

            // Clip pickups via PickClips raise clips[i] above the baseline, so a start of 2 and an
            // end of 4 gives -2 and two clips are given.
            int _clip = clips[i + 4] - clips[i];
            Debug.Log("weaponId: " + this.weapons[i] + ", clips current: " + clips[i] + ", clips Start: " + clips[i + 4] + ", clipUse: " + _clip);
            if (_clip > 0)
            {
                StoreInventory.TakeItem(this.weapons[i] + "_clip", _clip);
            }
            else if (_clip < 0)
            {
                StoreInventory.GiveItem(this.weapons[i] + "_clip", -_clip);
            }
        }

        for (int i = 0; i < bombSlots; i++)
        {
            // The baseline is the count capped at 5, so only bombs thrown in the match are taken
            // from the store.
            int _bomb = No_Bomb[i + 4] - No_Bomb[i];
            if (_bomb > 0)
            {
                StoreInventory.TakeItem(bombs[i], _bomb);
            }
            else if (_bomb < 0)
            {
                StoreInventory.GiveItem(bombs[i], _bomb);
            }
        }
    }

    public void SwitchWeapon()
    {
        SelectBomber(false);
        // Checked before the index moves, so the empty notice is about the gun being left.
        if (bullets[this.currentWeapon] == 0)
        {
            GameObject.Find("Environment").SendMessage("onChangeEmpty", SendMessageOptions.DontRequireReceiver);
        }
        this.currentWeapon = this.NextWeapon();
        Debug.Log("Switch Weapons: " + this.weapons[this.currentWeapon]);
        buttonSwitch.sprite = Resources.Load<Sprite>(this.weapons[this.currentWeapon]);
        PlayerController.instance.SetWeapon(this.weapons[this.currentWeapon], false);
    }

    /// <summary>
    /// Chooses which bomb to arm. When a bomb is already armed, the search starts at the next slot;
    /// otherwise the current slot is kept if it has stock. With counts [0,3] and currentBomb 0,
    /// both paths stop at slot 1. If no bomb has stock, the index ends where it began, the count
    /// shows 0 and bomber mode is not selected.
    /// </summary>
    public void SwitchBomb()
    {
        if (bombSlots == 0) return;
        if (PlayerController.instance.bomber)
        {
            for (int i = 0; i < bombSlots; i++)
            {
                // Moves first, then tests, so an armed player always steps to another stocked bomb
                // when one exists.
                currentBomb = (currentBomb + 1) % bombSlots;
                if (No_Bomb[currentBomb] > 0)
                {
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < bombSlots; i++)
            {
                // Tests first, so the current bomb is kept while it has stock.
                if (No_Bomb[currentBomb] > 0)
                {
                    break;
                }
                currentBomb = (currentBomb + 1) % bombSlots;
            }
        }
        bombSwitch.sprite = Resources.Load<Sprite>(bombs[currentBomb]);
        this.bombText.text = No_Bomb[currentBomb].ToString();
        if (No_Bomb[currentBomb] > 0)
        {
            SelectBomber(true);
            PlayerController.instance.SetWeapon(bombs[currentBomb], true);
        }
    }

    /// <summary>
    /// Spends one of the current bomb when any remain and returns what is left, 0 once empty.
    /// </summary>
    public int UpdateBomb()
    {
        if (No_Bomb[currentBomb] > 0)
        {
            this.No_Bomb[currentBomb]--;
            this.bombText.text = No_Bomb[currentBomb].ToString();
        }
        return this.No_Bomb[currentBomb];
    }

    /// <summary>
    /// Refreshes the "bullets - clips" label and reports the magazine count, or -1 when bullets and
    /// clips are both used up.
    /// </summary>
    public int GetBullet()
    {
        this.bulletText.text = bullets[currentWeapon] + " - " + clips[currentWeapon];
        if (bullets[currentWeapon] <= 0 && clips[currentWeapon] <= 0)
        {
            return -1;
        }
        return bullets[currentWeapon];
    }

    /// <summary>
    /// Fires one bullet, or reloads when the magazine is empty. With bullets 0 and clips 2, one
    /// clip is spent and the magazine refills to the weapon's clipSize without firing. With bullets
    /// 1 and clips 0, the shot leaves 0/0 and returns -1. A reload call while bullets remain
    /// changes nothing but the label.
    /// </summary>
    public int UpdateBullet(bool isReload = false)
    {
        if (bullets[currentWeapon] <= 0)
        {
            if (clips[currentWeapon] > 0)
            {
                GameObject.Find("Environment").SendMessage("UseOneClip", SendMessageOptions.DontRequireReceiver);
                clips[currentWeapon]--;
                // The refill size comes from the weapon's upgrade info, so it follows the gun's
                // current upgrade.
                bullets[currentWeapon] = Weapon.GetUpgradeInfo(weapons[currentWeapon]).clipSize;
            }
            else
            {
                return -1;
            }
        }
        else if (!isReload)
        {
            bullets[currentWeapon]--;
            bulletText.text = bullets[currentWeapon] + " - " + clips[currentWeapon];

            // Reports -1 right after the last bullet when no clip is left to reload.
            if (bullets[currentWeapon] == 0 && clips[currentWeapon] == 0)
            {
                return -1;
            }
        }
        this.bulletText.text = bullets[currentWeapon] + " - " + clips[currentWeapon];
        return bullets[currentWeapon];
    }

    public string[] GetWeaponSlect()
    {
        // Arrays are reference types, so callers get the live array, including entries beyond
        // gunSlots.
        return this.weapons;
    }

    public string GetRandomWeaponID()
    {
        // The int overload of Random.Range excludes its upper bound, giving a gun index from 0 to
        // gunSlots-1.
        randomCLipID = Random.Range(0, gunSlots);
        return this.weapons[randomCLipID];
    }

    /// <summary>
    /// Adds picked-up clips to the matching gun's live count; an unknown id changes nothing.
    /// </summary>
    public void PickClips(string weaponId, int value)
    {
        for (int i = 0; i < gunSlots; i++)
        {
            if (weaponId.Equals(weapons[i]))
            {
                clips[i] += value;
                // The label shows the current gun, which may differ from the gun that got the
                // clips.
                bulletText.text = bullets[currentWeapon] + " - " + clips[currentWeapon];
                return;
            }
        }
    } 
}
