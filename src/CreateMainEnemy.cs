/*
 * Schedules a single main enemy 200 s after Start, preceded at 198 s by an alert prefab and its
 * sound, so the warning leads the spawn by 2 s.
 */
using UnityEngine;

public class CreateMainEnemy : MonoBehaviour {

	public GameObject mainEnemy;
	public GameObject mainEnemyAlert;

	private static SoundManager MainEnemyAlertMyInstance;
	public static SoundManager MainEnemyAlertInstance {
		get {
			if(MainEnemyAlertMyInstance==null){
				// The SoundManager is found on first use and cached in the static field.
				MainEnemyAlertMyInstance=FindObjectOfType(typeof(SoundManager)) as SoundManager;
			}
			return MainEnemyAlertMyInstance;
		}
	}

	// Use this for initialization
	void Start () {
		Invoke("CreateMainEnemy_Method",200);
		Invoke("MainEnemyAlert_Method",198);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void CreateMainEnemy_Method() {
		Instantiate(mainEnemy,new Vector3(0.1f,this.transform.position.y,-0.02f),Quaternion.identity);
	}

	void MainEnemyAlert_Method() {
		Instantiate(mainEnemyAlert,new Vector3(-0.085f,6f,-0.02f),Quaternion.identity);
		MainEnemyAlertInstance.MainEnemyAlert_Sound_Method();
	}
}
