/*
 * Fires one fireball each time fireBallStatus is set, while the player is active, at x
 * CreateAlert.alertPosition and this object's height, then plays the fire sound.
 */
using UnityEngine;

public class CreateEnemyFireBall : MonoBehaviour {

	public static bool fireBallStatus=false;
	public GameObject fireBallObject;


	private static SoundManager fireBallFiredMyInstance;
	public static SoundManager fireBallFiredInstance {
		get {
			if(fireBallFiredMyInstance==null){
				fireBallFiredMyInstance=FindObjectOfType(typeof(SoundManager)) as SoundManager;
			}
			return fireBallFiredMyInstance;
		}
	}

	void Start () {
		
	}
	void Update () {
		if(PlayerController.playerState && fireBallStatus){
			Instantiate(fireBallObject,new Vector3(CreateAlert.alertPosition,transform.position.y,-0.02f),Quaternion.identity);
			// Clearing the flag at once gives one fireball per request.
			fireBallStatus=false;
			fireBallFiredInstance.FireBall_FiredSound_Method();
		}
	}
}
