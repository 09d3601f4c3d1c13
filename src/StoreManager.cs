/*
 * Shop screen drawn with Unity's immediate-mode GUI. Start works out button sizes from the screen
 * size and fills two lists of rectangles. OnGUI uses them to draw a left column with the cash
 * display and a Main Menu button, plus a grid of six upgrade rows. Each row has a header button
 * followed by three purchase tiers. A tier is enabled only when the stored level is exactly one
 * below it and the player has enough points; buying it saves the new level and subtracts the price
 * from PlayerPoints. MySceneManager reads the speed, steering, crash bar and acceleration levels,
 * and the barrel and enemy scoring code reads ScoreBoost.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoreManager : MonoBehaviour
{

    /// <summary>
    /// Start appends to both lists, so the indexes used in OnGUI (0 to 23 and 0 to 1) assume the
    /// lists start empty.
    /// </summary>
    public List<Rect> menuRect;
    public List<Rect> menuMainRect;
    public GUISkin _buttonMain;

    public float buttonWidth = 150;
    public float buttonHeight = 58;
    public Rect LevelArea1;
    public Rect LevelArea2;
    /// <summary>
    /// OnGUI indexes menuRect up to 23, so this must be at least 24.
    /// </summary>
    public int numberOfButtons = 24;

    public float padding = 20;
    private float verticalPadding = 0;
    private float screenPosX;
    private float offsetMid;

    public void Start()
    {

       
            // Integer division, because Screen sizes are ints: a height of 1080 gives 154, not
            // 154.3.
            buttonHeight = Screen.height / 7;
            buttonWidth = Screen.width / 7;

            // Left area: half a column in from the left, one row down, two columns wide and five
            // rows high.
            LevelArea1 = new Rect(buttonWidth / 2f, buttonHeight, buttonWidth * 2f, buttonHeight * 5f);

            // Right area: starts two column widths from the left, one row down, five columns wide
            // and five rows high.
            LevelArea2 = new Rect(buttonWidth * 2, buttonHeight, buttonWidth * 5f, buttonHeight * 5f);

            // Button size is then taken from the left area. On a 1920x1080 screen, the column is
            // 274 and the row is 154, so LevelArea1 is 548x770 and each button is 274x110; four
            // buttons with 20 padding span 1156 of the right area's 1370.
            buttonHeight = LevelArea1.height / 7f;
            buttonWidth = LevelArea1.width / 2f;
            // Font size is one third of the button height, truncated: a 110 height gives 36. This
            // changes the shared GUISkin itself.
            _buttonMain.button.fontSize = (int)(buttonHeight / 3);

            // The column runs from 0 to 3; four buttons fill one line before
            // moving down.
            float column = 0;

        // With 24 buttons this lays out six rows of four: button i goes in row i / 4 and column i
        // % 4.
        for (int i = 0; i < numberOfButtons; i++)
        {
            //First Column
            if (column == 0)
            {
                screenPosX = 0;
            }

            //Second 
            if (column == 1)
            {
                screenPosX = buttonWidth + padding;
            }

            //Thrid
            if (column == 2)
            {
                screenPosX = (buttonWidth + padding) * 2;
            }

            //Fourth
            if (column == 3)
            {
                screenPosX = (buttonWidth + padding) * 3;
            }

            menuRect.Add(new Rect(screenPosX, verticalPadding, buttonWidth, buttonHeight));

            if (column == 3)
            {
                column = 0;
                // Each new row starts one button height plus padding lower; six rows of 110 with
                // 20 padding use 760 of the 770 available.
                verticalPadding += buttonHeight + padding;
            }
            else
            {
                column++;
            }

        }

        // Reset so the single-column list starts at the top again.
        verticalPadding = 0;

        for (int i = 0; i < numberOfButtons; i++)
        {
            // One button per row down the left area; OnGUI draws only the first two.
            menuMainRect.Add(new Rect(0, verticalPadding, buttonWidth, buttonHeight));
            verticalPadding += buttonHeight + padding;
        }

    }

    void OnGUI()
    {
        GUI.skin = _buttonMain;

        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));

        GUI.BeginGroup(LevelArea1);

        // Shows the saved PlayerPoints as the button caption.
        if (GUI.Button(menuMainRect[1], "Cash $" + PlayerPrefs.GetInt("PlayerPoints").ToString()))
        {

        }

        if (GUI.Button(menuMainRect[0], "Main Menu"))
        {
            Application.LoadLevel("MainMenu");
        }

        GUI.EndGroup();

        GUI.BeginGroup(LevelArea2);

        // Levels and money are read once per pass, so buying a tier cannot also enable the next
        // tier in the same pass; it opens on the next OnGUI call.
        int currentSpeedBoost = PlayerPrefs.GetInt("SpeedBoost");
        int playerMoney = PlayerPrefs.GetInt("PlayerPoints");

        // The header is enabled only at level 3, when all three tiers of the row have been bought.
        GUI.enabled = currentSpeedBoost == 3;
        if (GUI.Button(menuRect[0], "Boost your speed")) {

        }

        // Tier one needs level 0 and at least 2500 points; with 2400 points the button stays
        // disabled.
        GUI.enabled = (currentSpeedBoost == 0) && !(playerMoney < 2500);
        if (GUI.Button(menuRect[1], "Fast $2500"))
        {
            PlayerPrefs.SetInt("SpeedBoost", 1);
            RemovePoints(2500);
		}


        // Tiers must be bought in order: tier two opens only at level 1, and tier three only at
        // level 2.
        GUI.enabled = (currentSpeedBoost == 1) && !(playerMoney < 5000);
        if (GUI.Button(menuRect[2], "Faster $5000"))
        {
            PlayerPrefs.SetInt("SpeedBoost", 2);
            RemovePoints(5000);
		}

        GUI.enabled = (currentSpeedBoost == 2) && !(playerMoney < 10000);
        if (GUI.Button(menuRect[3], "Fastest $10,000"))
        {
            PlayerPrefs.SetInt("SpeedBoost", 3);
            RemovePoints(10000);
		}

        int currentSteerBoost = PlayerPrefs.GetInt("SteerBoost");

        GUI.enabled = currentSteerBoost == 3;
        if (GUI.Button(menuRect[4], "Boost your steering")) {

        }

        GUI.enabled = (currentSteerBoost == 0) && !(playerMoney < 2500);
        if (GUI.Button(menuRect[5], "Good $2500"))
        {
            PlayerPrefs.SetInt("SteerBoost", 1);
            RemovePoints(2500);
		}

        GUI.enabled = (currentSteerBoost == 1) && !(playerMoney < 5000);
        if (GUI.Button(menuRect[6], "Better $5000")) {
            PlayerPrefs.SetInt("SteerBoost", 2);
            RemovePoints(5000);

		}

        GUI.enabled = (currentSteerBoost == 2) && !(playerMoney < 10000);
        if (GUI.Button(menuRect[7], "Best $10,000")) {
            PlayerPrefs.SetInt("SteerBoost", 3);
            RemovePoints(10000);
		}

        int currentMaxHealth = PlayerPrefs.GetInt("CrashBars");
        GUI.enabled = currentMaxHealth == 3;
        if (GUI.Button(menuRect[8], "Crash Bars"))
        {

        }

        GUI.enabled = (currentMaxHealth == 0) && !(playerMoney < 2500);
        if (GUI.Button(menuRect[9], "Good $2500")) {
            PlayerPrefs.SetInt("CrashBars", 1);
            RemovePoints(2500);
		}

        GUI.enabled = (currentMaxHealth == 1) && !( playerMoney < 5000);
        if (GUI.Button(menuRect[10], "Better $5000")) {
            PlayerPrefs.SetInt("CrashBars", 2);
            RemovePoints(5000);
		}

        GUI.enabled = (currentMaxHealth == 2) && !( playerMoney < 10000);
        if (GUI.Button(menuRect[11], "Best $10,000")) {
            PlayerPrefs.SetInt("CrashBars", 3);
            RemovePoints(10000);
		}

        int currentAcceleration = PlayerPrefs.GetInt("Acceleration");
        GUI.enabled = currentAcceleration == 3;

        if (GUI.Button(menuRect[12], "Boost Acceleration"))
        {

        }

        GUI.enabled = (currentAcceleration == 0) && !( playerMoney < 2500);
        if (GUI.Button(menuRect[13], "Good $2500")) {
            PlayerPrefs.SetInt("Acceleration", 1);
            RemovePoints(2500);

		}
      
        GUI.enabled = (currentAcceleration == 1) && !( playerMoney < 5000);
        if (GUI.Button(menuRect[14], "Better $5000")) {
            PlayerPrefs.SetInt("Acceleration", 2);
            RemovePoints(5000);
		}

        GUI.enabled = (currentAcceleration == 2) && !( playerMoney < 10000);
        if (GUI.Button(menuRect[15], "Best $10,000")) {
            PlayerPrefs.SetInt("Acceleration", 3);
            RemovePoints(10000);
		}

        int currentScoreBoost = PlayerPrefs.GetInt("ScoreBoost");
        GUI.enabled = currentScoreBoost == 3;

        if (GUI.Button(menuRect[16], "Sponsorship"))
        {

        }

        GUI.enabled = (currentScoreBoost == 0) && !(playerMoney < 2500);
        if (GUI.Button(menuRect[17], "Good $2500")) {
            PlayerPrefs.SetInt("ScoreBoost", 1);
            RemovePoints(2500);

		}

        GUI.enabled = (currentScoreBoost == 1) && !(playerMoney < 5000);
        if (GUI.Button(menuRect[18], "Better $5000")) {
            PlayerPrefs.SetInt("ScoreBoost", 2);
            RemovePoints(5000);

		}

        GUI.enabled = (currentScoreBoost == 2) && !(playerMoney < 10000);
        if (GUI.Button(menuRect[19], "Best $10,000")) {
            PlayerPrefs.SetInt("ScoreBoost", 3);
            RemovePoints(10000);

		}

        int currentFlip = PlayerPrefs.GetInt("FlipTime");
        GUI.enabled = currentFlip == 3;

        if (GUI.Button(menuRect[20], "Flip Car")) 
        {

        }

        GUI.enabled = (currentFlip == 0) && !(playerMoney < 2500);
        if (GUI.Button(menuRect[21], "Fast $2500")) {
            PlayerPrefs.SetInt("FlipTime", 1);
            RemovePoints(2500);

		}  

        GUI.enabled = (currentFlip == 1) && !(playerMoney < 5000);
        if (GUI.Button(menuRect[22], "Faster $5000")) {
            PlayerPrefs.SetInt("FlipTime", 2);
            RemovePoints(5000);
		}

        GUI.enabled = (currentFlip == 2) && !(playerMoney < 10000);
        if (GUI.Button(menuRect[23], "Fastest $10,000")) {
            PlayerPrefs.SetInt("FlipTime", 3);
            RemovePoints(10000);
		}

       

        // EndGroup comes before EndArea, closing them in the reverse order they were opened.
        GUI.EndGroup();

        GUILayout.EndArea();

    }

    /// <summary>
    /// Reads the saved total again, rather than the value cached in OnGUI, and subtracts with no
    /// lower bound; only the enabled checks in OnGUI keep a purchase within the balance.
    /// </summary>
    void RemovePoints(int points)
    {
        int current = PlayerPrefs.GetInt("PlayerPoints");
        current -= points;
        PlayerPrefs.SetInt("PlayerPoints", current);
    }

}
