/*
 * Fills in and shows a win panel. While the static flag DestoryMainEnemy.winningScreen is true,
 * each frame it rescales three labels to the screen width, copies PlayerController's static score,
 * coins and distance into them, and moves this object to a fixed position.
 */
using UnityEngine;

public class WinningScreenscript : MonoBehaviour {

    public GUIText finalCoin_GUIText;
    public GUIText finalScore_GUIText;
    public GUIText finalDistance_GUIText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(DestoryMainEnemy.winningScreen == true)
        {
        setText_Allignment(finalCoin_GUIText);
        setText_Allignment(finalScore_GUIText);
        setText_Allignment(finalDistance_GUIText);
            Win_Game_Score();
        }
	
	}

    void Win_Game_Score()
    {
        finalScore_GUIText.text = System.String.Empty + PlayerController.Score;
        finalCoin_GUIText.text = System.String.Empty + PlayerController.coinCount;
        finalDistance_GUIText.text = System.String.Empty + PlayerController.distance;

        // This position is set again every frame while the flag holds, so moving the panel from
        // elsewhere in that time does not last.
        transform.position = new Vector3(0.08f, 4.7f, -0.03f);
        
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
}
