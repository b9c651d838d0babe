/*
 * Shows the saved best distance, high score and total coins, read once from PlayerPrefs in Start.
 * Every frame it rescales the three labels' font size to the screen width.
 */
using UnityEngine;

public class ScoreBoard : MonoBehaviour {

    public GUIText totalCoins;
    public GUIText totalDistance;
    public GUIText totalHighScore;

	// Use this for initialization
	void Start () {

        // GetInt gives 0 for a key that was never saved, so a fresh install shows METER 0 and HIGH
        // SCORE 0.
        totalDistance.text = "METER " + PlayerPrefs.GetInt("maxdistance");
        totalHighScore.text = "HIGH SCORE " + PlayerPrefs.GetInt("highscore");
        totalCoins.text = System.String.Empty + PlayerPrefs.GetInt("totalCoins");
	}
	
	// Update is called once per frame
	void Update () {

        setText_Allignment(totalCoins);
        setText_Allignment(totalDistance);
        setText_Allignment(totalHighScore);
	}


    void TotalCoin_Method()
    {

    }



    int oldHighscore;
    int oldDistance;
    int oldCoins;

    void setText_Allignment(GUIText GUI1)
    {
        float screenWidth;

        float textFontSize = 40.0f;
        float screenConstant = 640.0f;

        screenWidth = Screen.width;


        float textFontSizenow = (textFontSize * screenWidth) / screenConstant;
        GUI1.GetComponent<GUIText>().fontSize = Mathf.RoundToInt(textFontSizenow);
    }
}
