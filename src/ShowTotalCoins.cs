/*
 * Shows the stored "totalCoins" value as four digit places, each built from ten GameObjects of
 * which one is active at a time. Start hides all forty objects and shows zero in every place.
 * Update re-reads the value every frame, splits it into unit, ten, hundred and thousand digits,
 * and passes each digit to its place's method. Each place method first hides its whole group
 * through the matching SetActiveFalse helper, then enables the single object for that digit.
 */
using UnityEngine;

public class ShowTotalCoins : MonoBehaviour {

    /// <summary>
    /// Thousands place: the field ending in n is the object enabled for digit n, and the same
    /// naming holds for the three groups below.
    /// </summary>
    public GameObject thousand0;
    public GameObject thousand1;
    public GameObject thousand2;
    public GameObject thousand3;
    public GameObject thousand4;
    public GameObject thousand5;
    public GameObject thousand6;
    public GameObject thousand7;
    public GameObject thousand8;
    public GameObject thousand9;

    public GameObject hundred0;
    public GameObject hundred1;
    public GameObject hundred2;
    public GameObject hundred3;
    public GameObject hundred4;
    public GameObject hundred5;
    public GameObject hundred6;
    public GameObject hundred7;
    public GameObject hundred8;
    public GameObject hundred9;

    public GameObject ten0;
    public GameObject ten1;
    public GameObject ten2;
    public GameObject ten3;
    public GameObject ten4;
    public GameObject ten5;
    public GameObject ten6;
    public GameObject ten7;
    public GameObject ten8;
    public GameObject ten9;

    public GameObject unit0;
    public GameObject unit1;
    public GameObject unit2;
    public GameObject unit3;
    public GameObject unit4;
    public GameObject unit5;
    public GameObject unit6;
    public GameObject unit7;
    public GameObject unit8;
    public GameObject unit9;

    /// <summary>
    /// Scratch values reused by Update: quotient holds either the running value divided by ten or
    /// the remainder just taken from it, and digitValue holds a digit taken from quotient.
    /// </summary>
    private int quotient;
    private int digitValue;
    // Use this for initialization
    void Start () {
        // Hiding every group before enabling the zeros leaves exactly one object active per place,
        // the same state the place methods keep afterwards.
        SetActiveFalseUnit();
        SetActiveFalseTen();
        SetActiveFalseHundred();
        SetActiveFalseThousand();
        unit0.SetActive(true);
        ten0.SetActive(true);
        hundred0.SetActive(true);
        thousand0.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
        // Branches on the size of the total so that places above its highest digit are forced to
        // 0; a negative total also falls into this branch, and unit then shows 9 through its else
        // branch.
        if (PlayerPrefs.GetInt("totalCoins") < 10)
        {
            unit(PlayerPrefs.GetInt("totalCoins"));
            ten(0);
            hundred(0);
            thousand(0);
        }

        else if (PlayerPrefs.GetInt("totalCoins") >= 10 && PlayerPrefs.GetInt("totalCoins") < 100)
        {
            // For 47, 47 % 10 = 7 goes to the unit place and 47 / 10 = 4 goes to the tens place.
            quotient = PlayerPrefs.GetInt("totalCoins") % 10;
            unit(quotient);
            quotient = PlayerPrefs.GetInt("totalCoins") / 10;
            ten(quotient);
            hundred(0);
            thousand(0);
        }
        else if (PlayerPrefs.GetInt("totalCoins") >= 100 && PlayerPrefs.GetInt("totalCoins") < 1000)
        {
            // For 385, unit gets 5, then quotient 38 gives ten 8, then 38 / 10 = 3 gives hundred
            // 3, and thousand stays 0.
            quotient = PlayerPrefs.GetInt("totalCoins") % 10;
            unit(quotient);
            quotient = PlayerPrefs.GetInt("totalCoins") / 10;
            digitValue = quotient % 10;
            ten(digitValue);
            quotient = quotient / 10;
            hundred(quotient);
            thousand(0);
        }
        else
        {
            // Covers 1000 and above. For 4725, unit gets 5, quotient 472 gives ten 2, quotient 47
            // gives hundred 7, and quotient 4 goes whole to thousand; a total of 10000 or more
            // passes a value above 9, which thousand shows as 9.
            quotient = PlayerPrefs.GetInt("totalCoins") % 10;
            unit(quotient);
            quotient = PlayerPrefs.GetInt("totalCoins") / 10;
            digitValue = quotient % 10;
            ten(digitValue);
            quotient = quotient / 10;
            digitValue = quotient % 10;
            hundred(digitValue);
            quotient = quotient / 10;
            thousand(quotient);
        }
    }
    
    //unit position
    void unit(int digit)
    {
        // The group is cleared before each enable so the previous frame's digit never stays lit
        // beside the new one; any digit other than 0 to 8, including a negative one, reaches the
        // else branch and lights unit9.
        if (digit==0 )
        {
            SetActiveFalseUnit();
            unit0.SetActive(true);
        }
        else if (digit == 1)
        {
            SetActiveFalseUnit();
            unit1.SetActive(true);
        }
        else if (digit == 2)
        {
            SetActiveFalseUnit();
            unit2.SetActive(true);
        }
        else if (digit == 3)
        {
            SetActiveFalseUnit();
            unit3.SetActive(true);
        }
        else if (digit == 4)
        {
            SetActiveFalseUnit();
            unit4.SetActive(true);
        }
        else if (digit == 5)
        {
            SetActiveFalseUnit();
            unit5.SetActive(true);
        }
        else if (digit == 6)
        {
            SetActiveFalseUnit();
            unit6.SetActive(true);
        }
        else if (digit == 7)
        {
            SetActiveFalseUnit();
            unit7.SetActive(true);
        }
        else if (digit == 8)
        {
            SetActiveFalseUnit();
            unit8.SetActive(true);
        }
        else
        {
            SetActiveFalseUnit();
            unit9.SetActive(true);
        }
    }
    /// <summary>
    /// Same clear-then-enable pattern for the tens place, and values outside 0 to 8 also show 9
    /// here.
    /// </summary>
    void ten(int digit)
    {

        if (digit == 0)
        {
            SetActiveFalseTen();
            ten0.SetActive(true);
        }
        else if (digit == 1)
        {
            SetActiveFalseTen();
            ten1.SetActive(true);
        }
        else if (digit == 2)
        {
            SetActiveFalseTen();
            ten2.SetActive(true);
        }
        else if (digit == 3)
        {
            SetActiveFalseTen();
            ten3.SetActive(true);
        }
        else if (digit == 4)
        {
            SetActiveFalseTen();
            ten4.SetActive(true);
        }
        else if (digit == 5)
        {
            SetActiveFalseTen();
            ten5.SetActive(true);
        }
        else if (digit == 6)
        {
            SetActiveFalseTen();
            ten6.SetActive(true);
        }
        else if (digit == 7)
        {
            SetActiveFalseTen();
            ten7.SetActive(true);
        }
        else if (digit == 8)
        {
            SetActiveFalseTen();
            ten8.SetActive(true);
        }
        else
        {
            SetActiveFalseTen();
            ten9.SetActive(true);
        }
    }
    /// <summary>
    /// Hundreds place, following the same order; Update only passes 0 to 9 here, because it sends
    /// either a value modulo 10 or, below 1000, a quotient under 10.
    /// </summary>
    void hundred(int digit)
    {
        if (digit == 0)
        {
            SetActiveFalseHundred();
            hundred0.SetActive(true);
        }
        else if (digit == 1)
        {
            SetActiveFalseHundred();
            hundred1.SetActive(true);
        }
        else if (digit == 2)
        {
            SetActiveFalseHundred();
            hundred2.SetActive(true);
        }
        else if (digit == 3)
        {
            SetActiveFalseHundred();
            hundred3.SetActive(true);
        }
        else if (digit == 4)
        {
            SetActiveFalseHundred();
            hundred4.SetActive(true);
        }
        else if (digit == 5)
        {
            SetActiveFalseHundred();
            hundred5.SetActive(true);
        }
        else if (digit == 6)
        {
            SetActiveFalseHundred();
            hundred6.SetActive(true);
        }
        else if (digit == 7)
        {
            SetActiveFalseHundred();
            hundred7.SetActive(true);
        }
        else if (digit == 8)
        {
            SetActiveFalseHundred();
            hundred8.SetActive(true);
        }
        else
        {
            SetActiveFalseHundred();
            hundred9.SetActive(true);
        }
    }

    /// <summary>
    /// Thousands place; it is the only place that receives an unreduced quotient, so it is the one
    /// that can be given values above 9.
    /// </summary>
    void thousand(int digit)
    {
        if (digit == 0)
        {
            SetActiveFalseThousand();
            thousand0.SetActive(true);
        }
        else if (digit == 1)
        {
            SetActiveFalseThousand();
            thousand1.SetActive(true);
        }
        else if (digit == 2)
        {
            SetActiveFalseThousand();
            thousand2.SetActive(true);
        }
        else if (digit == 3)
        {
            SetActiveFalseThousand();
            thousand3.SetActive(true);
        }
        else if (digit == 4)
        {
            SetActiveFalseThousand();
            thousand4.SetActive(true);
        }
        else if (digit == 5)
        {
            SetActiveFalseThousand();
            thousand5.SetActive(true);
        }
        else if (digit == 6)
        {
            SetActiveFalseThousand();
            thousand6.SetActive(true);
        }
        else if (digit == 7)
        {
            SetActiveFalseThousand();
            thousand7.SetActive(true);
        }
        else if (digit == 8)
        {
            SetActiveFalseThousand();
            thousand8.SetActive(true);
        }
        else
        {
            SetActiveFalseThousand();
            thousand9.SetActive(true);
        }
    }

    /// <summary>
    /// Turns off every unit object; it is called from Start and before each enable in unit, so no
    /// two unit digits are shown together.
    /// </summary>
    void SetActiveFalseUnit()
    {
        unit0.SetActive(false);
        unit1.SetActive(false);
        unit2.SetActive(false);
        unit3.SetActive(false);
        unit4.SetActive(false);
        unit5.SetActive(false);
        unit6.SetActive(false);
        unit7.SetActive(false);
        unit8.SetActive(false);
        unit9.SetActive(false);
    }
    /// <summary>
    /// Turns off every tens object, for the same reason as the unit helper.
    /// </summary>
    void SetActiveFalseTen()
    {
        ten0.SetActive(false);
        ten1.SetActive(false);
        ten2.SetActive(false);
        ten3.SetActive(false);
        ten4.SetActive(false);
        ten5.SetActive(false);
        ten6.SetActive(false);
        ten7.SetActive(false);
        ten8.SetActive(false);
        ten9.SetActive(false);
    }
    void SetActiveFalseHundred()
    {
        hundred0.SetActive(false);
        hundred1.SetActive(false);
        hundred2.SetActive(false);
        hundred3.SetActive(false);
        hundred4.SetActive(false);
        hundred5.SetActive(false);
        hundred6.SetActive(false);
        hundred7.SetActive(false);
        hundred8.SetActive(false);
        hundred9.SetActive(false);
    }
    /// <summary>
    /// Turns off all ten thousands objects; every field here must be assigned in the Inspector, or
    /// SetActive on an unassigned one throws in Start before anything is shown.
    /// </summary>
    void SetActiveFalseThousand()
    {
        thousand0.SetActive(false);
        thousand1.SetActive(false);
        thousand2.SetActive(false);
        thousand3.SetActive(false);
        thousand4.SetActive(false);
        thousand5.SetActive(false);
        thousand6.SetActive(false);
        thousand7.SetActive(false);
        thousand8.SetActive(false);
        thousand9.SetActive(false);
    }
}
