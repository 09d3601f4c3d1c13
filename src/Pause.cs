/*
 * Freezes game time while the left mouse button is held over the pause button's screen rectangle,
 * which is captured each time the component is enabled.
 */
using System;
using UnityEngine;

public class Pause : MonoBehaviour {

    private Rect GuiRect;
    public GUITexture pauseButton;
    public GUITexture resumeButton;

    private void OnEnable()
    {
        GuiRect = pauseButton.GetScreenRect();
    }

    private void Update()
    {
        if (Input.mousePresent && Input.GetMouseButton(0))
        {
            if (GuiRect.Contains(Input.mousePosition))
            {
                Time.timeScale = 0;
            }
        }
    }
}
