/*
 * Tests drive the game's menu scenes and NGUI menu components and check the scene loaded and the
 * PlayerPrefs progress and cash they leave behind. Scene tests open a scene, click buttons by
 * label or index through Host, and read Host.Buttons in order: the main menu's cash label sits at
 * index 3 and its level grid starts at index 4. Component tests build the GameObjects a component
 * expects by hand, call Host.Run between steps, then call the component's public methods directly.
 * The L key is exercised twice: once to wipe MaxLevel and once to add shop cash.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void IntroStartLoadsTheMainMenu()
    {
        Open("Intro");
        Host.Click("Start");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(0, "Start")]
    [InlineData(1, "New Game")]
    public void MainMenuStartClearsProgressAndStartsLevelOne(int scene1, string label)
    {
        PlayerPrefs.SetInt("Scene1", scene1);
        PlayerPrefs.SetInt("SpeedBoost", 2);
        PlayerPrefs.SetInt("PlayerPoints", 50);
        Open("MainMenu");
        Host.Click(label);
        Assert.Equal("Scene1", Application.loadedLevelName);
        Assert.Equal((0, 0, 10000), (PlayerPrefs.GetInt("Scene1"), PlayerPrefs.GetInt("SpeedBoost"), PlayerPrefs.GetInt("PlayerPoints")));
    }

    [Fact]
    public void MainMenuShowsCashAndGoesToTheStoreOrQuits()
    {
        PlayerPrefs.SetInt("PlayerPoints", 1234);
        Open("MainMenu");
        Assert.Equal("Cash $1234", Host.Buttons[3].text);
        Host.Click("Go To Store");
        Assert.Equal("Shop", Application.loadedLevelName);
        Open("MainMenu");
        Host.Click("Quit");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void LevelGridOpensALevelByItsOwnOrThePreviousSceneFlag()
    {
        PlayerPrefs.SetInt("Scene1", 1);
        PlayerPrefs.SetInt("Scene6", 1);
        Open("MainMenu");
        // The first four buttons come before the grid, so grid index i is Host.Buttons[4 + i].
        var grid = Host.Buttons.Skip(4).ToArray();
        Assert.Equal(new[] { "Level 1", "Level 2", "Level 3", "Level 4", "Level 5", "Level 6", "Bonus", "Level 8", "Level 9", "Level 10", "Level 11", "Bonus" },
            grid.Select(b => b.text));
        // Scene1 enables Level 1 and Level 2, and Scene6 enables Level 6 and the Bonus after it;
        // the rest stay disabled.
        Assert.Equal(new[] { true, true, false, false, false, true, true, false, false, false, false, false }, grid.Select(b => b.enabled));
        // Grid index 2 is Level 3, which is disabled, so the click must leave MainMenu loaded.
        ClickButton(4 + 2);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Host.Click("Level 2");
        Assert.Equal("Scene2", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(0, "SpeedBoost")]
    [InlineData(1, "SteerBoost")]
    [InlineData(2, "CrashBars")]
    [InlineData(3, "Acceleration")]
    [InlineData(4, "ScoreBoost")]
    [InlineData(5, "FlipTime")]
    public void ShopSellsEachUpgradeATierAtATimeInOrderWhenTheCashCovers(int upgrade, string key)
    {
        PlayerPrefs.SetInt("PlayerPoints", 2499);
        Open("Shop");
        // Each upgrade has a four-button block: the heading, then tiers 1 to 3. For upgrade 2 the
        // heading is at 10 and the tiers at 11 to 13.
        int heading = 2 + 4 * upgrade;
        ClickButton(heading + 1);
        // 2499 is one short of the 2500 tier-1 price, so the purchase is refused and cash is
        // unchanged.
        Assert.Equal((0, 2499), (PlayerPrefs.GetInt(key), PlayerPrefs.GetInt("PlayerPoints")));

        PlayerPrefs.SetInt("PlayerPoints", 17500);
        // Run again so the shop reads the new cash before any button state is checked.
        Host.Run();
        // Tier 2 is not clickable until tier 1 is bought.
        Assert.False(Host.Buttons[heading + 2].enabled);
        ClickButton(heading + 2);
        Assert.Equal(0, PlayerPrefs.GetInt(key));
        for (int tier = 1; tier <= 3; tier++) {
            Assert.False(Host.Buttons[heading].enabled);
            // 17500 covers 2500 + 5000 + 10000 exactly, so buying all three tiers leaves 0.
            ClickButton(heading + tier);
            Assert.Equal(tier, PlayerPrefs.GetInt(key));
        }
        Host.Run();
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerPoints"));
        Assert.Equal("Cash $0", Host.Buttons[0].text);
        // The heading is disabled while tiers remain to buy and enabled once all three are bought.
        Assert.True(Host.Buttons[heading].enabled);
        Host.Click("Main Menu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    static MainMenuHandeler NguiMenu()
    {
        var handler = new GameObject("Menu").AddComponent<MainMenuHandeler>();
        handler.MainMenu = new GameObject("Main").AddComponent<UITweener>();
        handler.LevelSelect = new GameObject("Levels").AddComponent<UITweener>();
        handler.Shop = new GameObject("Shop").AddComponent<UITweener>();
        return handler;
    }

    [Fact]
    public void NguiMenuOnAFirstRunStartsLevelOneWithCash()
    {
        // MaxLevel is unset here, so MainToLvSelect loads Scene1 straight away and grants 5000
        // cash.
        NguiMenu().MainToLvSelect();
        Host.Run();
        Assert.Equal("Scene1", Application.loadedLevelName);
        Assert.Equal(5000, PlayerPrefs.GetInt("PlayerPoints"));
    }

    [Fact]
    public void NguiMenuSwapsItsPanelsAndTheLKeyWipesProgress()
    {
        PlayerPrefs.SetInt("MaxLevel", 2);
        var menu = NguiMenu();
        // MainMenu starts fully shown. After each swap, Host.Run(60) lets the tweens settle so
        // exactly one panel has factor 1.
        menu.MainMenu.tweenFactor = 1;
        menu.MainToLvSelect();
        Host.Run(60);
        Assert.Equal((0f, 1f, 0f), (menu.MainMenu.tweenFactor, menu.LevelSelect.tweenFactor, menu.Shop.tweenFactor));
        menu.LvSelectToShop();
        Host.Run(60);
        Assert.Equal((0f, 0f, 1f), (menu.MainMenu.tweenFactor, menu.LevelSelect.tweenFactor, menu.Shop.tweenFactor));
        menu.ShopToLvSelect();
        Host.Run(60);
        Assert.Equal((0f, 1f, 0f), (menu.MainMenu.tweenFactor, menu.LevelSelect.tweenFactor, menu.Shop.tweenFactor));
        // No scene was loaded by the panel swaps, since MaxLevel 2 sends the menu to level select.
        Assert.Equal(-1, Application.loadedLevel);

        Host.Press(KeyCode.L);
        Host.Run();
        Assert.Equal(0, PlayerPrefs.GetInt("MaxLevel"));
    }

    [Theory]
    [InlineData(1, 0, false)]
    [InlineData(3, 2, true)]
    [InlineData(2, 2, false)]
    public void LevelButtonIsLockedAboveMaxLevelAndLoadsItsScene(int level, int maxLevel, bool locked)
    {
        PlayerPrefs.SetInt("MaxLevel", maxLevel);
        var button = new GameObject("LevelButton").AddComponent<LevelButtonScript>();
        button.level = level;
        button.Lockicon = new GameObject("Lock");
        button.col = button.gameObject.AddComponent<BoxCollider>();
        Host.Run();
        Assert.Equal((locked, !locked), (button.Lockicon.activeSelf, button.col.enabled));
        // Clicked is called directly rather than through the collider, so the locked case also
        // loads its scene.
        button.Clicked();
        Host.Run();
        Assert.Equal("Scene" + level, Application.loadedLevelName);
    }

    static ShopItem Item()
    {
        var item = new GameObject("Item").AddComponent<ShopItem>();
        // The three tier sprites and both labels share the item's GameObject; Host.Run lets the
        // item fill its labels before any test reads them.
        item.ItemString = "SteerBoost";
        (item.Tier1, item.Tier2, item.Tier3) = (item.gameObject.AddComponent<UISprite>(), item.gameObject.AddComponent<UISprite>(), item.gameObject.AddComponent<UISprite>());
        (item.Display, item.Currentmoney) = (item.gameObject.AddComponent<UILabel>(), item.gameObject.AddComponent<UILabel>());
        Host.Run();
        return item;
    }

    [Fact]
    public void ShopItemBuysTiersInOrderUntilMax()
    {
        PlayerPrefs.SetInt("PlayerPoints", 17500);
        var item = Item();
        var shown = new[] { "$2500", "$5000", "$10,000", "MAX" };
        // Cash drops 17500 → 15000 → 10000 → 0, and the labels show tier prices 2500, 5000, 10000,
        // then MAX.
        var cash = new[] { "$17,500", "$15,000", "$10,000", "$0,000" };
        for (int tier = 0; tier <= 3; tier++) {
            Assert.Equal(tier, PlayerPrefs.GetInt("SteerBoost"));
            Assert.Equal((shown[tier], cash[tier]), (item.Display.text, item.Currentmoney.text));
            // A tier sprite is white once that tier is bought and gray before that.
            Assert.Equal(new[] { tier >= 1, tier >= 2, tier >= 3 }.Select(bought => bought ? Color.white : Color.gray),
                new[] { item.Tier1.color, item.Tier2.color, item.Tier3.color });
            // On the last pass, at tier 3, BuyItem changes nothing, which the final assert
            // confirms.
            item.BuyItem();
        }
        Assert.Equal((3, 0), (PlayerPrefs.GetInt("SteerBoost"), PlayerPrefs.GetInt("PlayerPoints")));
    }

    [Fact]
    public void ShopItemRefusesWhatTheCashDoesNotCoverAndTheLKeyAddsCash()
    {
        PlayerPrefs.SetInt("PlayerPoints", 500);
        var item = Item();
        // 500 is below the 2500 tier-1 price, so nothing is bought.
        item.BuyItem();
        Assert.Equal((0, "$0,500"), (PlayerPrefs.GetInt("SteerBoost"), item.Currentmoney.text));
        // L adds 2000, taking cash from 500 to 2500, which is exactly enough for tier 1.
        Host.Press(KeyCode.L);
        Host.Run();
        Assert.Equal("$2,500", item.Currentmoney.text);
        item.BuyItem();
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("SteerBoost"), PlayerPrefs.GetInt("PlayerPoints")));
    }
}
