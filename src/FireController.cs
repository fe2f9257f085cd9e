/*
 * Deals repeated fire damage to each EnemyAI whose position lies in a box around this object, and
 * sets its particle emitters' energy to zero after 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class FireController : MonoBehaviour {

	public float damage = 30f;

	public ParticleEmitter[] emiters;

	// Use this for initialization
	void Start () {
		Invoke("DestroyPartical",3);
		StartCoroutine(FindEnemyTriggerStay ());
	}

	void DestroyPartical(){
		for(int i=0;i<3;i++){
			emiters[i].minEnergy=0;
			emiters[i].maxEnergy=0;
		}
		
	}

	bool Contains(Vector2 pos) {
		// The box is 5.25 wide and 4 tall, centered on this object, with its edges excluded.
		if(Mathf.Abs(transform.position.x - pos.x) < 2.625f){
			if(Mathf.Abs(transform.position.y - pos.y) < 2){
				return true;
			}
		}
		return false;
	}

	IEnumerator FindEnemyTriggerStay(){
		// 20 passes 0.25 seconds apart span 5 seconds, each sending a quarter of damage, so with
		// the default 30 an enemy in range throughout receives 20 × 7.5 = 150.
		for(int i = 0; i < 20; i ++){
			EnemyAI[] es = FindObjectsOfType<EnemyAI>();
			int numE = es.Length;
			for(int j = 0; j < numE; j ++){
				if(Contains(es[j].transform.position)){
					es[j].SendMessage("ApplyDamageFire", damage*0.25f, SendMessageOptions.DontRequireReceiver);
				}
			}
			yield return new WaitForSeconds(0.25f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
