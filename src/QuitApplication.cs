/*
 * Handles the yes and no buttons of a quit prompt. The same script sits on both buttons, and each
 * object's name picks what it does. A press shows a fire highlight and plays a press sound. A
 * release plays a release sound, then yes quits the application and no closes the prompt.
 */
using UnityEngine;

public class QuitApplication : MonoBehaviour {


    public GameObject abcd_;
    public GameObject fire1;
    public GameObject fire2;

    private static SoundManagerSceneOne quitAppMyInstance;

	// Use this for initialization
	void Start () {

        fire1.SetActive(false);
        fire2.SetActive(false);
	
	}

    public static SoundManagerSceneOne quitAppInstance
    {

        get
        {
            if (quitAppMyInstance == null)
            {
                // Looked up once, then cached in a static field that both buttons share.
                quitAppMyInstance = FindObjectOfType(typeof(SoundManagerSceneOne)) as SoundManagerSceneOne;
            }
            return quitAppMyInstance;
        }
    }

	void Update () {
	
	}

    void OnMouseUp()
    {

        quitAppInstance.MouseUpSound_SceneOne_Method();


        if (this.gameObject.name == "yes")
        {
            //Quit Application
            Application.Quit();
            fire2.SetActive(false);

        }
        else if (this.gameObject.name == "no")
        {
            abcd_.SetActive(true);

            // GameObject.Find only returns active objects, so this needs the prompt to be active
            // when no is released.
            GameObject.Find("popupQuit").SetActive(false);

			abcd_.SetActive(true);
			
            fire1.SetActive(false);
        }
    }

    void OnMouseDown()
    {

        quitAppInstance.MouseDownSound_SceneOne_Method();

        if (this.gameObject.name == "no")
        {
            fire1.SetActive(true);

        }
        else if (this.gameObject.name == "yes")
        {
            fire2.SetActive(true);
        }
    }
}
