using UnityEngine;

public class CreateMagnet : MonoBehaviour {

	public GameObject megnetRing;
	public static float magnetRingCount;
	void Start () {
		
	}
	
	void Update () {
		// magnetRingCount guards against a second ring per activation; DestoryMagnet resets it to 0.
		if(PowerUp.magnetPowerUpStatus && magnetRingCount==0){
			Instantiate(megnetRing,new Vector3(transform.position.x,transform.position.y,-0.06f),Quaternion.identity);
			magnetRingCount++;
			// Starts the ten-second window DestoryMagnet checks.
			PowerUp.magnetCurrentTime=Time.time;
		}
	}
}
