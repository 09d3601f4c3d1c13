/*
 * Builds the main menu. Start computes the button rectangles once from the screen size, and OnGUI
 * draws them every frame by index, so Start must run first. The left strip holds the new game,
 * store, cash and quit buttons. The right strip holds a three-column grid of level buttons.
 * Progress is read from PlayerPrefs, where a Scene key set to 1 marks a level as reached and
 * PlayerPoints holds the cash.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMeunScene : MonoBehaviour 
{
	
	//Screen Gui areas
	Rect LevelArea1;
	Rect LevelArea2;

    public int numberOfButtons = 12;

    //Level Gui Info
    public List<Rect> menuRect;
    public List<Rect> menuMainRect;
	float buttonRectHeight;

	public float padding = 2f;
	
	List<float> gridHeight;
	List<float> gridWidth;
	
	public GUISkin _button;
	public GUISkin _buttonX;
	public GUISkin _buttonMain;


	MySceneManager _sceneManager;
	Vector2 screenMidPos;
	float verticalPadding;
	float screenPosX;
	float buttonWidth;
	float buttonHeight;
	
	public void Start()
	{
		// Screen sizes are ints, so this is integer division: a screen 700 high gives 100.
		float gridY = Screen.height/7;
		float gridX = Screen.width/7; 
		
		LevelArea1 = new Rect((gridX/2),gridY,gridX * 2,gridY*5);
		LevelArea2 = new Rect((gridX * 3),gridY,gridX * 4,gridY*5);

        // Seven rows fit the left strip, so a 400 by 500 strip gives buttons 200 wide and about 71
        // high.
        buttonHeight =  LevelArea1.height / 7;
        buttonWidth = LevelArea1.width / 2;

        //Text size is set to a third of the button height.
        _buttonMain.button.fontSize = (int)(buttonHeight / 3);
        _button.button.fontSize = (int)(buttonHeight / 3);
		_buttonX.button.fontSize = (int)(buttonHeight / 3);
        
		
		// Cycles through 0, 1 and 2 to place buttons in three columns. After column 2 it resets
		// and moves down a row, so 12 buttons make 4 rows.
		float gridCounter = 0;

        // Positions level selector buttons on Screen.
		for(int i = 0; i <  numberOfButtons; i++)
		{
			if(gridCounter == 0)
			{
				screenPosX = 0;
			}	
			
			if(gridCounter == 1)
			{
				screenPosX = (buttonWidth + padding);
			}
			
			if(gridCounter == 2)
			{
				screenPosX = (buttonWidth + padding) * 2;
			}
			
			// With 200-wide buttons and padding 2, the columns sit at x 0, 202 and 404.
			menuRect.Add(new Rect(screenPosX,verticalPadding,buttonWidth,buttonHeight));
			
			if(gridCounter == 2)
			{
				gridCounter = 0;
				verticalPadding += (buttonHeight + padding);
			}
			else
			{
				gridCounter++;		
			}	
		}	

        // Positions menu buttons.
		verticalPadding = 0;
		// The row offset is reset after the grid loop so the menu column starts at the top. OnGUI
		// reads only indices 0 to 3.
		for(int i = 0 ; i <  numberOfButtons; i++)
		{
			menuMainRect.Add(new Rect(0,verticalPadding,buttonWidth,buttonHeight));
			verticalPadding += (buttonHeight + padding);
		}
	}

    void OnGUI()
    {
        GUI.skin = _buttonMain;
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));

        #region ButtonStrip 1
        GUI.BeginGroup(LevelArea1);

        // Quits to Desktop
        if (GUI.Button(menuMainRect[3], "Quit"))
        {
            Application.Quit();
        }

        // Starts a new game; the label depends on whether the first scene was reached.
        if (PlayerPrefs.GetInt("Scene1") == 1)
        {
            // Both branches clear all saved data and set cash to 10000 before loading Scene1. Only
            // the label differs.
            if (GUI.Button(menuMainRect[0], "New Game"))
            {
                PlayerPrefs.DeleteAll();
                PlayerPrefs.SetInt("PlayerPoints", 10000);
                Application.LoadLevel("Scene1");
            }
        }
        else if (GUI.Button(menuMainRect[0], "Start"))
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("PlayerPoints", 10000);
            Application.LoadLevel("Scene1");
        }


        // Goes to the store.
        if (GUI.Button(menuMainRect[1], "Go To Store"))
        {
            Application.LoadLevel("Shop");
        }

        if (GUI.Button(menuMainRect[2], "Cash $" + PlayerPrefs.GetInt("PlayerPoints").ToString()))
        {

        }

        GUI.EndGroup();
        #endregion


        // The second part holds the level buttons.
        GUI.BeginGroup(LevelArea2);

        for (int i = 0; i < numberOfButtons; i++)
        {

            float level = i + 1;

            string currentLevelName = "Level " + level;

            if (level == 7 || level == 12)
            {
                currentLevelName = "Bonus";
            }

            // Assigns GUI.enabled and tests it in one step. A level is clickable when its own
            // Scene key or the previous one is 1, so Level 2 opens once Scene1 is reached.
            if (GUI.enabled = (PlayerPrefs.GetInt("Scene" + level) == 1) || (PlayerPrefs.GetInt("Scene" + i) == 1))
            {
                GUI.skin = _button;
                if (GUI.Button(menuRect[i], currentLevelName))
                {
                    Application.LoadLevel("Scene" + level);
                }
            }
            else
            {
                // Locked levels are drawn disabled with the other skin.
                GUI.skin = _buttonX;
                if (GUI.Button(menuRect[i], currentLevelName))
                {

                }
            }
        }

        GUI.EndGroup();

        GUILayout.EndArea();
    }
}
