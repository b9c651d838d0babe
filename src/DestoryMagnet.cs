using UnityEngine;

public class DestoryMagnet : MonoBehaviour {
	private GameObject playerPlane;
	void Start () {
		playerPlane=GameObject.Find("EnginePlayer");
	}
	
	// Update is called once per frame
	void Update () {
		// Follows the player and ends the power-up 10 s after magnetCurrentTime; the next frame
		// destroys the ring and resets CreateMagnet.magnetRingCount so a new one can spawn.
		if(PowerUp.magnetPowerUpStatus){
			if(PlayerController.playerState){
				transform.position=new Vector3(playerPlane.transform.position.x,playerPlane.transform.position.y,-0.02f);
				if(PowerUp.magnetCurrentTime+10f>Time.time){
					PowerUp.magnetPowerUpStatus=true;
				}else{
					PowerUp.magnetPowerUpStatus=false;
				}
			}
		}else{
			Destroy(gameObject);
			CreateMagnet.magnetRingCount=0;
		}
		// Removes the ring once the player object is gone.
		if (playerPlane==null) {
			Destroy(gameObject);
		}
	}
}
