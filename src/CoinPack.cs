using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only the item id for a coin pack entry.
/// </summary>
public class CoinPack : MonoBehaviour
{
    public string itemId;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
