using UnityEngine;
using Soomla.Store;
/// <summary>
/// Shop entry for packs; only the no-ads purchase is handled here.
/// </summary>
public class Pack : MonoBehaviour {
    public string itemID;
    // Use this for initialization
    void Start () {
        Debug.Log(Random.Range(1,1));
    }
    
    // Update is called once per frame
    void Update () {
	
	}
    public void BuyNoAd()
    {
        // Buys no-ads only while it is not owned, so it cannot be bought twice.
        if (StoreInventory.GetItemBalance("cowboy_no_ads")==0)
        {
            StoreInventory.BuyItem("cowboy_no_ads"); 
        }
    }
}
