using UnityEngine;

public class MainMenuHandeler : MonoBehaviour
{

    public UITweener MainMenu;

    public UITweener LevelSelect;

    public UITweener Shop;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // The L key wipes all saved progress, cash and upgrades.
        if(Input.GetKeyDown(KeyCode.L))
        {
            PlayerPrefs.DeleteAll();
        }
    }

    //Transition between main menu and lvl select
    public void MainToLvSelect()
    {
        // First run: with no progress saved, the game loads level 1 directly and grants 5000
        // starting cash.
        if (PlayerPrefs.GetInt("MaxLevel", 0) == 0) {
            Application.LoadLevel("Scene1");
            PlayerPrefs.SetInt("PlayerPoints", 5000); 
        }

        // The tweens also run on first launch, but the scene load replaces this scene.
        MainMenu.PlayReverse();
        LevelSelect.PlayForward();

        
    }

    //Transition between lvl selct and shop
    public void LvSelectToShop()
    {
        LevelSelect.PlayReverse();
        Shop.PlayForward();
    }

    //Transition between lvl selct and shop
    public void ShopToLvSelect()
    {
        Shop.PlayReverse();
        LevelSelect.PlayForward();
    }

}
