/*
 * Shows the coin balance in this object's Text through a static reference, so UpdateCoins works
 * only after an instance has run Awake.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public class CoinsController : MonoBehaviour
{
    public CoinsController() {}

    private static Text coins;

    void Awake()
    {
        coins = this.GetComponent<Text>();
    }

    // Use this for initialization
    void Start ()
    {
    }

    public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded)
    {
    }

    public static void UpdateCoins()
    {
        int _coins = StoreInfo.GetItemByItemId("currency_coin").GetBalance();
        // The "#,#" format prints 12345 as "12,345" but zero as an empty string, hence the check
        // below.
        coins.text = _coins.ToString("#,#");
        if (_coins == 0)
        {
            coins.text = "0";
        }
    }
}
