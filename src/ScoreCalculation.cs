/*
 * Copies the live score and coin count from PlayerController's static fields into two labels each
 * frame. It also keeps the highest score in PlayerPrefs under "highscore".
 */
using UnityEngine;

public class ScoreCalculation : MonoBehaviour {

    public GUIText scoreText;
    public GUIText highScoreText;

    public int scores;
    int oldHighscore;

    public int highScores;

    public int coinScores;
	// Use this for initialization
	void Start () {
        highScoreText.text = "HIGH SCORE " + PlayerPrefs.GetInt("highscore");
        // AddScore replaces this text on the first Update with a different layout.
        scoreText.text = coinScores + "SCORE " +scores;
	
	}
	
	// Update is called once per frame
	void Update () {
        AddScore();
        StoreHighscore();

        SetCoin_Score_HighScore_GUIText_Allignment();
	}

    void setText_Allignment(GUIText GUI1)
    {
        float screenWidth;

        float textFontSize = 40.0f;
        float screenConstant = 640.0f;

        screenWidth = Screen.width;


        float textFontSizenow = (textFontSize * screenWidth) / screenConstant;
        GUI1.GetComponent<GUIText>().fontSize = Mathf.RoundToInt(textFontSizenow);
    }

    void SetCoin_Score_HighScore_GUIText_Allignment()
    {
        setText_Allignment(scoreText);
        setText_Allignment(highScoreText);
    }

    void SetScoreGUI()
    {
    }



    void AddScore()
    {

        scores = PlayerController.Score;
        coinScores = PlayerController.coinCount;

        // The coin count sits on its own line above the score, for example 5 and then SCORE:40.
        scoreText.text = coinScores + "\nSCORE:" + scores;

    }



    void StoreHighscore()
    {

        // The fallback is the current score, so with nothing saved the comparison holds and the
        // score is written at once. With 120 saved and a score of 90, nothing changes.
        oldHighscore = PlayerPrefs.GetInt("highscore",scores);
        if(scores>= oldHighscore)
        {
            PlayerPrefs.SetInt("highscore", scores);
            highScoreText.text = "HIGHR SCORE: " + PlayerPrefs.GetInt("highscore", scores);
            
        }

    }
}
