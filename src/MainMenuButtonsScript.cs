using UnityEngine;

/// <summary>
/// Button script shared by the "play", "sound" and "quit" objects; behaviour is chosen by GameObject name.
/// </summary>
public class MainMenuButtonsScript : MonoBehaviour {

	public static bool soundStatus=true;
	public GameObject popupQuit;
	public GameObject mainMenuButtons;

	void OnMouseDown(){
		QuitApplication.quitAppInstance.MouseDownSound_SceneOne_Method();
	}

	void OnMouseUp(){
		QuitApplication.quitAppInstance.MouseUpSound_SceneOne_Method();
		if(gameObject.name=="play"){
			Application.LoadLevel(1);
		}else if(gameObject.name=="sound"){
			soundStatus=!soundStatus;
		}else if(gameObject.name=="quit"){
			// "no" on the quit popup shows the buttons again.
			popupQuit.SetActive(true);
			mainMenuButtons.SetActive(false);
		}
	}
}
