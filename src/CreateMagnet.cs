using UnityEngine;

public class CreateMagnet : MonoBehaviour {

	public GameObject megnetRing;
	public static float temp;
	void Start () {
		
	}
	
	void Update () {
		// temp guards against a second ring per activation; DestoryMagnet resets it to 0.
		if(PowerUp.magnetPowerUpStatus && temp==0){
			Instantiate(megnetRing,new Vector3(transform.position.x,transform.position.y,-0.06f),Quaternion.identity);
			temp++;
			// Starts the ten-second window DestoryMagnet checks.
			PowerUp.magnetCurrentTime=Time.time;
		}
	}
}
