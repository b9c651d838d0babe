/*
 * From 120 s after Start, spawns a random prefab from enmeies every 0.5 s while the player is
 * active, at a random x and this object's height.
 */
using UnityEngine;

public class CreateRandomEnemy : MonoBehaviour {

	public GameObject[] enmeies;
	private float enemyTime;
	void Start () {
		enemyTime=Time.time;
		InvokeRepeating("CreateEnemy",120f,0.5f);
	}
	
	void Update () {
	}
	private void  CreateEnemy(){
		if(PlayerController.playerState ){
			if(Time.time-enemyTime<15f){
				// Float Random.Range includes both ends, so x lies in [-2.8, 2.8].
				Instantiate(enmeies[Random.Range(0,4)],new Vector3(Random.Range(-2.8f,2.8f),this.transform.position.y,-0.02f),Quaternion.identity);
			}else if(Time.time-enemyTime<30f){
				Instantiate(enmeies[Random.Range(0,12)],new Vector3(Random.Range(-2.8f,2.8f),this.transform.position.y,-0.02f),Quaternion.identity);
			}
			else{
				Instantiate(enmeies[Random.Range(0,18)],new Vector3(Random.Range(-2.8f,2.8f),this.transform.position.y,-0.02f),Quaternion.identity);
			}
		}
	}
}
