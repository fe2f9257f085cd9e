/*
 * Health pickup. It keeps the base SetValue placement and sound volume, but on player contact it
 * heals a fixed 20, the same amount RandomReward gives health rewards.
 */
using UnityEngine;

public class RewardHealth : RewardController
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if ("Player".Equals(other.tag)) 
        {
            GameObject.Find("Environment").SendMessage("PickReward", SendMessageOptions.DontRequireReceiver);
            AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position, volumeSound);
            PlayerController.instance.Healthy(20);
            GameObject obj = (GameObject)Instantiate(Resources.Load("Point"), transform.position, Quaternion.identity);
            obj.SendMessage("SetPoint", 20, SendMessageOptions.DontRequireReceiver);
            Destroy(obj, 1.5f);
            Destroy(gameObject);
        }
    }
}
