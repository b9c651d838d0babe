/*
 * Every 10 s after the first Start, and only while PlayerController.playerState and
 * CreateEnemy.enemyState are both true, places a fireball alert at a random x near the top, plays
 * the alert sound, and 2 s later destroys that alert and sets CreateEnemyFireBall.fireBallStatus.
 */
using UnityEngine;

public class CreateAlert : MonoBehaviour {

	public static float alertPosition;
	public GameObject fireBallAlert;
	private GameObject alert;
	void Start () {
		InvokeRepeating("FireBallAlert_Method",10f,10f);
	}

	void FireBallAlert_Method() {
		if(PlayerController.playerState && CreateEnemy.enemyState){
			alertPosition=Random.Range(-2.5f,2.58f);
			alert=Instantiate(fireBallAlert,new Vector3(alertPosition,8f,-0.02f),Quaternion.identity) as GameObject;
			CreateEnemyFireBall.fireBallFiredInstance.FireBallAlertSound_Method();
			// The fireball drops 2 s after its alert.
			Invoke("FireBall_Method",2f);
		}
	}

	void FireBall_Method() {
		Destroy(alert);
		CreateEnemyFireBall.fireBallStatus=true;
	}
}
