/*
 * Drives the player plane and the state of a run. Update counts distance, reads the arrow keys and
 * saves the best distance in PlayerPrefs, and LateUpdate moves the plane to a touched point. Other
 * scripts read the static fields Score, coinCount, distance and playerState. GameOver sets
 * playerState to false, which stops all of that, then shows the popup and destroys the plane.
 */
using UnityEngine;


public class PlayerController : MonoBehaviour {


    private float timeCheck;

	private float planeSpeed = 10.0f;
	
	private float checkPatchCount;

    public static int Score;
	
	public GUIText distanceGUIText;
    public static int distance;
    public static int coinCount;
    public static GameObject popup;
    public GameObject planDestory;

    public GameObject disableWinningScreen;

    /// <summary>
    /// Static, so it outlives the destroyed plane and a scene reload; only RestGame sets it back to
    /// true.
    /// </summary>
    public static bool playerState= true;


    private static SoundManager PlanCrashMyInstance;

	// Use this for initialization
	void Start () {

        // FindGameObjectWithTag only finds active objects, so the popup must start active; it is
        // hidden just below.
        popup = GameObject.FindGameObjectWithTag("GameOverPopUp");

        // Score and coinCount restart on every scene load, but distance does not; RestGame zeroes
        // it.
        Score = 0;
        coinCount = 0;
        timeCheck = Time.time;

        popup.SetActive(false);

        disableWinningScreen.transform.position = new Vector3(-22.0f, 4.7f, -0.02f);

        PowerUp.bulletPowerUpStatus = false;
        PowerUp.magnetPowerUpStatus = false;



        distanceGUIText.text = distance + " M";

	}
	
	// Update is called once per frame
	void Update () {

        if (playerState)
        {
            MeasureDistance();
            PlayerArrowMovement();
            TotalDistance_Method();
        }

        SoundStatus_Method();

        SetDistance_GUIText_Allignment();
    }

    public static SoundManager PlanCrashInstance
    {

        get
        {
            if (PlanCrashMyInstance == null)
            {
                PlanCrashMyInstance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
            }
            return PlanCrashMyInstance;
        }
    }


    void setText_Allignment(GUIText GUI1)
    {
        float screenWidth;

        float textFontSize = 40.0f;
        float screenConstant = 640.0f;

        screenWidth = Screen.width;


        // Scales a 40-point size against a 640-pixel reference width: a 1280-pixel screen gives
        // 80, a 480-pixel screen gives 30.
        float textFontSizenow = (textFontSize * screenWidth) / screenConstant;
        GUI1.GetComponent<GUIText>().fontSize = Mathf.RoundToInt(textFontSizenow);
    }

    void SetDistance_GUIText_Allignment()
    {
        setText_Allignment(distanceGUIText);
    }


    public static void GameOver()
    {

        PlayerController gameController = GameObject.Find("EnginePlayer").GetComponent<PlayerController>();
        // The explosion is spawned before DestroyPlan so it can still read the plane's position.
        gameController.planDestory_Explosion_Method();
        playerState = false;
        popup.SetActive(true);
        gameController.DestroyPlan();

        PlanCrashInstance.PlanCrash_Sound_Method();

    }

    void DestroyPlan()
    {
        Destroy(this.gameObject);
    }

    private void planDestory_Explosion_Method()
    {
        Instantiate(planDestory, new Vector3(this.transform.position.x, this.transform.position.y, -0.57f), Quaternion.identity);

    }

    public static void RestGame()
    {

        Application.LoadLevel(Application.loadedLevel);
        // Static fields keep their values across LoadLevel, so they are restored here by hand.
        distance = 0;
        playerState = true;
    }


    private void MeasureDistance()
    {
        distanceGUIText.text = distance + " M";

        // At most one metre is added per frame, and timeCheck jumps to the current time, so any
        // time past 0.1 s is dropped. At 30 fps a metre is added about every fourth frame.
        if (timeCheck + 0.1f < Time.time)
        {
            distance++;
            timeCheck = Time.time;
        }
    }

    public void SoundStatus_Method()
    {

        if (!MainMenuButtonsScript.soundStatus)
        {
            AudioListener.pause = true;
        }

    }

    private int oldDistance;
    private void TotalDistance_Method()
    {
        oldDistance = PlayerPrefs.GetInt("maxdistance");
        // GetInt returns 0 for a missing key. While distance is at or above the record, the label
        // shows "Meter: N", replacing the "N M" that MeasureDistance set earlier in the frame.
        if (distance >= oldDistance)
        {
            PlayerPrefs.SetInt("maxdistance", distance);
            distanceGUIText.text = "Meter: " + PlayerPrefs.GetInt("maxdistance", distance);
        }
    }


    void LateUpdate()
    {
        if (playerState)
        {
            //For Touch
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);

                // Only the Began phase of the first touch moves the plane, so dragging a finger
                // does nothing.
                if (touch.phase == TouchPhase.Began)
                {
                    Vector3 wp = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0));
                    // A step limit of deltaTime times 8000 is far larger than any distance on
                    // screen, so the plane in effect jumps to the touch point, raised by 0.5.
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(wp.x, (wp.y + 0.5f), -0.02f), Time.deltaTime * 8000);
                }


            }


        }
    }

    void TestingTouch()
    {
        if (Input.touchCount >= 1)
        {
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 touchPos = new Vector2(wp.x, wp.y);

            if (GetComponent<Collider>() == Physics2D.OverlapPoint(touchPos))
            {
                Vector3 touchPosWorld = wp;
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(touchPosWorld.x, (touchPosWorld.y + 0.5f), -0.02f), Time.deltaTime * 8000);
            }
        }
    }

    private void PlayerArrowMovement()
    {
        if (playerState)
        {
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                
                // The bound is checked before the step, so the plane can pass it by one step: at
                // speed 10 and a 0.02 s frame, x goes from -2.4 to -2.6.
                if (transform.position.x >-2.5f)
                {
                    transform.position += Vector3.left * planeSpeed * Time.deltaTime;
                }

            }
			
			if (Input.GetKey(KeyCode.RightArrow))
            {
			
                if (transform.position.x < 2.58f)
                {
                    transform.position += Vector3.right * planeSpeed * Time.deltaTime;
                }

            }

            if (Input.GetKey(KeyCode.UpArrow))
            {
                
                if (transform.position.y < 8.54f)
                {
                    transform.position += Vector3.up * planeSpeed * Time.deltaTime;
                }

            }
			
			if (Input.GetKey(KeyCode.DownArrow))
            {
				
                if (transform.position.y > -0.54f)
                {
                    transform.position += Vector3.down * planeSpeed * Time.deltaTime;
                }

            }
        }



    }


}
