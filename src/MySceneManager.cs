/*
 * Holds the per-level settings and, at Start, applies the upgrade levels stored in PlayerPrefs to
 * player health, steering, acceleration and top speed. It also decides when a level ends. The
 * level is won when the optional timer runs out or when the enemy count kept by AddEnemy and
 * RemoveEnemy reaches zero. It is lost when PlayerIsDead is called. Whichever comes first sets
 * isLevelOver, and later ones are ignored; the result is passed to the CarGUI found at Start.
 * ChangScreen saves score and points, and on a win unlocks the next level, before loading the main
 * menu.
 */
using UnityEngine;

// Custom Scene Manager component, which all other scripts can go through to interact with it.
/// <summary>
/// Main scene manager. This Handles all logic for the game
/// </summary>
/// 
public class MySceneManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the value outlives scene loads and is shared by every instance.
    /// </summary>
    public static int numberOfCarsFollowing = 0;
    public int numberOfCarsToFollow = 2;

    public int ResetPeriod = 20;

    public int BreakBegin = 5;

    public int BreakEnd = 20;

    public bool CanProceed;
    

    public float playerHealth = 100;

    /// <summary>
    /// Each Health reads this at Start as both its starting and its current hit points.
    /// </summary>
    public float EnemyHealth = 20;

    public float startTimer = 100;

    public float PlayerDamage = 10;

    public bool UseTimer;

    /// <summary>
    /// Starts at the inspector value and is then changed by each enemy calling AddEnemy from its
    /// Start and RemoveEnemy when it explodes.
    /// </summary>
    public int _numberofEnemyCars;

    public float steering;
    public float steeringResponse;
    public float maxspeed;
    public float acceleration;


    private float currentTimer;
    private bool isLevelOver;
    private bool isLevelComplete;

    private ScoreManager _scoreManager;

    public CarGUI _Gui;


    void Start()
    {
        _Gui = FindObjectOfType<CarGUI>();

        // Each crash bar level adds 20 to the inspector health; with the default of 100, level 2
        // gives 140. Any value outside 0 to 3 leaves health unchanged.
        switch (PlayerPrefs.GetInt("CrashBars")) {
            case 0:
                //Do ntohing
                break;
            case 1:
                playerHealth += 20;
                break;
            case 2:
                playerHealth += 40;
                break;
            case 3:
                playerHealth += 60;
                break;
            default:
                break;
        }


        // Steering rises by one per level, from 27 to 30, while the response stays at 200. Any
        // other stored value keeps the inspector values.
        switch (PlayerPrefs.GetInt("SteerBoost")) {
            case 0:
                steering = 27;
                steeringResponse = 200;
                break;
            case 1:
                steering = 28;
                steeringResponse = 200;
                break;
            case 2:
                steering = 29;
                steeringResponse = 200;
                break;
            case 3:
                steering = 30;
                steeringResponse = 200;
                break;
            default:
                break;

        }

        // Acceleration is 20, 30, 40 or 50 for levels 0 to 3.
        switch (PlayerPrefs.GetInt("Acceleration")) {

            case 0:
                acceleration = 20;
                break;
            case 1:
                acceleration = 30;
                break;
            case 2:
                acceleration = 40;
                break;
            case 3:
                acceleration = 50;
                break;
            default:
                break;
        }

        // Top speed is 40, 50, 60 or 65 for levels 0 to 3; the last step adds 5 where the others
        // add 10.
        switch (PlayerPrefs.GetInt("SpeedBoost")) {

            case 0:
                maxspeed = 40f;
                break;
            case 1:
                maxspeed = 50;
                break;
            case 2:
                maxspeed = 60;
                break;
            case 3:
                maxspeed = 65;
                break;
            default:
                break;

        }


        _scoreManager = FindObjectOfType<ScoreManager>();

        currentTimer = startTimer;

    }

    // Update is called once per frame
    void Update()
    {
        if (!isLevelOver) {

            // In a timed level, running out of time counts as a win, not a loss.
            if (UseTimer) {
                if (currentTimer <= 0) {

                    isLevelOver = true;
                    isLevelComplete = true;
                    _Gui.LevelWon();
                }
            }

            // The countdown runs only when timeScale is exactly 1; any other scale, such as 0
            // while paused, freezes it. It keeps running when UseTimer is false.
            if (Time.timeScale == 1)
                currentTimer -= Time.deltaTime;
        } else {

        }
    }

    //Get time in %
    public float GetTimerPercent()
    {
        // Goes from 1 toward 0 as the timer runs; it drops below 0 when UseTimer is false, because
        // nothing stops the countdown then.
        return currentTimer / startTimer;
    }

    //Set level as lost.
    public void PlayerIsDead()
    {
        // The guard keeps a loss from replacing a win that was already reported, and makes sure
        // LevelLost is called at most once.
        if (!isLevelOver) {
            isLevelOver = true;
            isLevelComplete = false;
            _Gui.LevelLost();
        }

    }



    public bool IsLevelComplete()
    {
        return isLevelComplete;
    }

    public bool IsLevelOver()
    {
        return isLevelOver;
    }

    //Hanfle score for the next level
    private void ChangScreen()
    {
        // Score and points are saved whether the level was won or lost.
        PlayerPrefs.SetInt("PlayerScore", _scoreManager.GetScore());
        PlayerPrefs.SetInt("PlayerPoints", _scoreManager.GetPoints());
        if (isLevelComplete) {
            SceneManager.SetLastScene(Application.loadedLevelName, Application.loadedLevel);
            // The main menu opens levels by these per-scene flags.
            PlayerPrefs.SetInt(Application.loadedLevelName, 1);
            // MaxLevel only ever rises. Winning build index 2 while MaxLevel is 2 sets it to 3,
            // which unlocks LevelButtonScript buttons up to level 3; replaying an earlier level
            // leaves it as it is.
            if (Application.loadedLevel >= PlayerPrefs.GetInt("MaxLevel", 0)) {
                PlayerPrefs.SetInt("MaxLevel", Application.loadedLevel + 1);
                Debug.Log("Max now:" + (Application.loadedLevel + 1));
            
            }
           
        }

        Application.LoadLevel("MainMenu");
    }

    //Enemy manager. Enemy cars can call 
    public void AddEnemy()
    {
        // Called once from each Health.Start, so the count equals the number of enemies that have
        // started.
        _numberofEnemyCars++;
    }

    public void RemoveEnemy()
    {
        _numberofEnemyCars--;
        // Exactly zero ends a level still in play; an extra removal that goes below zero would not
        // trigger a win.
        if (_numberofEnemyCars == 0 && !isLevelOver) {
            isLevelOver = true;
            isLevelComplete = true;
            _Gui.LevelWon();
        }
        
    }

    public int GetNumberOfEnemys()
    {
        return _numberofEnemyCars;
    }
}
