/*
 * A spawned reward pickup. SetValue takes the reward from RandomReward, places a TriggerReward
 * object to its left and hides the pickup half a second later. On player contact it credits clips
 * or coins and shows a floating point label.
 */
using UnityEngine;

public class RewardController : MonoBehaviour {
    public AudioClip sound;
    private RandomReward.RewardBonus rb;
    protected float volumeSound;
    void SetValue(RandomReward.RewardBonus reward)
    {
        volumeSound = PlayerPrefs.GetFloat("Sound", 1.0f);
        rb = reward;
        // This is half the camera's visible width: camera x minus the world x of the screen's left
        // edge. The trigger is then placed between 0.5 and that distance to the left.
        float dis = Camera.main.transform.position.x - Camera.main.ScreenToWorldPoint(Vector3.zero).x;
        dis = Random.Range(0.5f, dis);
        
        GameObject obj=(GameObject)Instantiate(Resources.Load("TriggerReward"), new Vector3(transform.position.x-dis,transform.position.y), Quaternion.identity);
        obj.GetComponent<TriggerReward>().SetReward(gameObject);
        Invoke("SetTrigger",0.5f);
    }
    void SetTrigger()
    {
        collider2D.isTrigger = true;
        gameObject.SetActive(false);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if ("Player".Equals(other.tag)) 
        {
            GameObject.Find("Environment").SendMessage("PickReward", SendMessageOptions.DontRequireReceiver);
            AudioSource.PlayClipAtPoint(sound,Camera.main.transform.position,volumeSound);
            // Non-coin types are weapon ids from the clip branch, so they become clips for that
            // weapon. Coins go to the store and to the run total.
            if (!rb.type.Equals("currency_coin"))
            {
                BagOnGame.instance.PickClips(rb.type, rb.value);
            }
            else
            {
                Soomla.Store.StoreInventory.GiveItem(rb.type, rb.value);
                GameController.instance.totalCoins += rb.value;
            }
            GameObject obj=(GameObject)Instantiate(Resources.Load("Point"), transform.position, Quaternion.identity);
            obj.SendMessage("SetPoint", rb.value, SendMessageOptions.DontRequireReceiver);
            Destroy(obj, 1.5f);
            Destroy(gameObject);
        }
    }
}
