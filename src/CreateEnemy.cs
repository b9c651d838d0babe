/*
 * Spawns one enemy prefab every 2 seconds, starting 3 seconds after Start, at a fixed point above
 * the play area. It picks the prefab array, or a range of bigEnemy1, by how long this spawner has
 * run, changing every 15 seconds, and from 120 seconds on nothing spawns. Spawning needs both
 * PlayerController.playerState and the shared static enemyState, which CreateEnemyPatch clears.
 */
using UnityEngine;

public class CreateEnemy : MonoBehaviour {

	private float startTime;
	public GameObject[] smallEnemy;
	public GameObject[] biggerEnemy;
	public GameObject[] twoBiggerEnemy;
	public GameObject[] threeBiggerEnemy;
	public GameObject[] fourBiggerEnemy;
	public GameObject[] bigEnemy1;

	public static bool enemyState=true;
	void Start () {
		startTime=Time.time;
		InvokeRepeating("CreatingEnemy",3f,2f);
	}
	private void CreatingEnemy(){
		if(PlayerController.playerState && enemyState){
			// Windows are measured from startTime: at 40 s elapsed the first two tests fail and 40
			// < 45 selects twoBiggerEnemy.
			if(startTime+15f>Time.time){
				Instantiation_SmallEnemy();
			}else if(startTime+30>Time.time){
				Instantiation_BiggerEnemy();
			}else if(startTime+45>Time.time){
				Instantiation_TwoBiggerEnemy();
			}else if(startTime+60>Time.time){
				Instantiation_ThreeBiggerEnemy();
			}else if(startTime+75>Time.time){
				Instantiation_FourBiggerEnemy();
			}else if(startTime+90>Time.time){
				Big2Enemy1_Method1();
			}else if(startTime+105>Time.time){
				Big2Enemy1_Method2();
			}else if(startTime+120>Time.time){
				Big2Enemy1_Method3();
			}
				
		}
	}
	private void Instantiation_SmallEnemy(){
		// Integer Random.Range excludes its upper bound, so indices 0 to 8 are drawn and the array
		// needs at least 9 entries.
		Instantiate(smallEnemy[Random.Range(0,9)],new Vector3(0.5f,10.5f,-0.02f),Quaternion.identity);
	}
	private void Instantiation_BiggerEnemy(){
		Instantiate(biggerEnemy[Random.Range(0,9)],new Vector3(0.5f,10.5f,-0.02f),Quaternion.identity);
	}
	private void Instantiation_TwoBiggerEnemy(){
		Instantiate(twoBiggerEnemy[Random.Range(0,5)],new Vector3(0.5f,10.5f,-0.02f),Quaternion.identity);
	}
	private void Instantiation_ThreeBiggerEnemy(){
		Instantiate(threeBiggerEnemy[Random.Range(0,5)],new Vector3(0.5f,10.5f,-0.02f),Quaternion.identity);
	}
	private void Instantiation_FourBiggerEnemy(){
		Instantiate(fourBiggerEnemy[Random.Range(0,5)],new Vector3(0.5f,10.5f,-0.02f),Quaternion.identity);
	}
	private void Big2Enemy1_Method1(){
		Instantiate(bigEnemy1[Random.Range(0,5)],new Vector3(0.5f,10.5f,-0.02f),Quaternion.identity);
	}
	private void Big2Enemy1_Method2(){
		// Draws bigEnemy1 indices 6 to 11.
		Instantiate(bigEnemy1[Random.Range(6,12)],new Vector3(0.5f,10.5f,-0.02f),Quaternion.identity);
	}
	private void Big2Enemy1_Method3(){
		Instantiate(bigEnemy1[Random.Range(13,17)],new Vector3(0.5f,10.5f,-0.02f),Quaternion.identity);
	}
	void Update () {
		
	}
}
