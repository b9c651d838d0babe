/*
 * Handles the rocket-blast button: a press shrinks it, and a release restores its scale, spends
 * one charge from the PlayerPrefs key fireblastcount and spawns the first blast prefab. It sets
 * canBombStatus, which disables CreateEnemyPatch's button, and it ignores input while
 * CreateEnemyPatch.canCreatePatch is set.
 */
using UnityEngine;

public class CreateRocketBlast : MonoBehaviour {

	private int FireBlastCount;

	public static bool createBombStatus=false;
	public GameObject[] intiateRocketBlast;
	private GUIText FireBlastCountGUIText;

	public static bool canBombStatus;
	void Start () {
		FireBlastCountGUIText=GameObject.Find("EnemyBombCountGUIText").GetComponent<GUIText>();
		FireBlastCountGUIText.text=""+PlayerPrefs.GetInt("fireblastcount");
	}
	
	void Update () {
		setText_Allignment(FireBlastCountGUIText);
	}
	void OnMouseUp(){
		if(PlayerController.playerState && !CreateEnemyPatch.canCreatePatch ){
			FireBlastCount=PlayerPrefs.GetInt("fireblastcount");
			if(FireBlastCount>0){
				transform.localScale = new Vector3 (0.4514062f,0.4514062f,1.504687f);
				canBombStatus=true;
				Instantiate(intiateRocketBlast[0],new Vector3(0.0f,-1.5f,-0.02f),Quaternion.identity);
				// The charge is read again on each press and release, and the label is refreshed
				// from the stored value.
				PlayerPrefs.SetInt("fireblastcount",FireBlastCount-1);
				FireBlastCountGUIText.text=""+PlayerPrefs.GetInt("fireblastcount");
			}
		}
	}
	void OnMouseDown(){
		if(PlayerController.playerState && !CreateEnemyPatch.canCreatePatch){
			FireBlastCount=PlayerPrefs.GetInt("fireblastcount");
			if(FireBlastCount>0){
				transform.localScale = new Vector3 (0.4f,0.4f,0.4f);
			}
		}
	}

	private void setText_Allignment(GUIText GUI1) {
		// At 1280 px screen width, 40/640*1280 gives font size 80.
		float adjusted40PixelsForGUI=40f/640.0f*Screen.width;
		GUI1.GetComponent<GUIText>().fontSize=Mathf.RoundToInt(adjusted40PixelsForGUI); 
	}
}
