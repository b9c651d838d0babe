/*
 * Handles the enemy-patch button: a tap spends one stored charge from the PlayerPrefs key
 * patchcount, spawns the patch prefab and stops CreateEnemy and fireball spawning through their
 * static flags. Setting the static patchState triggers the same spawn without spending a charge.
 */
using UnityEngine;

public class CreateEnemyPatch : MonoBehaviour {



	private GUIText patchCountText;
	public static int patchCount=0;//making it Global
	public GameObject[] enemyPatch;
	public static bool patchState;
	public static bool canCreatePatch;
	void Start () {
		patchCountText=GameObject.Find("EnemyPatchCountGUIText").GetComponent<GUIText>();
		patchCountText.text=""+PlayerPrefs.GetInt("patchcount");
	}

	void Update () {
		// The flag is consumed in the frame it is seen, so each set yields one patch.
		if(patchState){
			patchState=false;
			Spawn_EnemyPatch();
			Destory_All_Other_GameObject();
		}
		setText_Allignment(patchCountText);
	}
	void OnMouseDown(){
		if(PlayerController.playerState){
			patchCount=PlayerPrefs.GetInt("patchcount");
			if(patchCount > 0 && !CreateRocketBlast.canBombStatus){
				transform.localScale = new Vector3 (0.4f,0.4f,0.4f);
			}
		}
	
	}
	void OnMouseUp(){
		if(PlayerController.playerState){
			patchCount=PlayerPrefs.GetInt("patchcount");
			if(patchCount > 0 && !CreateRocketBlast.canBombStatus){
				transform.localScale = new Vector3 (0.7001723f,0.7001723f,2.333907f);
				// While set, canCreatePatch blocks CreateRocketBlast's button.
				canCreatePatch=true;
				Destory_All_Other_GameObject();
				Spawn_EnemyPatch();
				PlayerPrefs.SetInt("patchcount",patchCount-1);
				ShowPatchCount();
			}
		}
	}
	private void ShowPatchCount(){
		patchCountText.text=""+PlayerPrefs.GetInt("patchcount");
	}
	private void Destory_All_Other_GameObject(){
		CreateEnemy.enemyState=false;
		CreateEnemyFireBall.fireBallStatus=false;
	}
	private void Spawn_EnemyPatch(){
		Instantiate(enemyPatch[0], new Vector3(0.1f,11f,-0.02f),Quaternion.identity);
	}
	private void  setText_Allignment(GUIText GUI1) {
		// Scales a 40-pixel size from a 640-wide reference: at 320 px screen width the font size
		// is 20.
		float adjusted40PixelsForGUI=40f/640.0f*Screen.width;
		GUI1.GetComponent<GUIText>().fontSize=Mathf.RoundToInt(adjusted40PixelsForGUI); 
	}
}
