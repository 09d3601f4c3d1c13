/*
 * Plays the built scenes to check how upgrade tiers saved in PlayerPrefs set up the player's car
 * and its pay. Rams, barrels, dropped cars and pickups change health, score and points. A level is
 * won when its last enemy dies or its timer runs out, and lost when the player dies; the end
 * button saves progress. Tests that must change manager settings call Host.Load, set the values,
 * then Run, so the scripts start with them. The others call Open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
    /// <summary>
    /// All triggers land in one frame, and the Run after them lets destruction and the GUI catch
    /// up.
    /// </summary>
    static void Ram(GameObject enemy, int times = 1)
    {
        for (int i = 0; i < times; i++) Host.Trigger(enemy, Player);
        Host.Run();
    }

    /// <summary>
    /// These are the labels of buttons drawn in the last GUI pass. An empty list means no end
    /// screen is showing.
    /// </summary>
    static string[] Drawn() => Host.Buttons.Select(b => b.text).ToArray();

    /// <summary>
    /// Each tier adds 20 health from 100, 1 steering from 27 and 10 acceleration from 20. Speed
    /// goes 40, 50, 60, then 65. Steering response stays at 200.
    /// </summary>
    [Theory]
    [InlineData(0, 100, 27, 20, 40)]
    [InlineData(1, 120, 28, 30, 50)]
    [InlineData(2, 140, 29, 40, 60)]
    [InlineData(3, 160, 30, 50, 65)]
    public void UpgradeTiersSetUpThePlayersCar(int tier, float health, float steering, float acceleration, float speed)
    {
        foreach (var upgrade in new[] { "CrashBars", "SteerBoost", "Acceleration", "SpeedBoost" })
            PlayerPrefs.SetInt(upgrade, tier);
        Open("Scene1");
        var manager = Only<MySceneManager>();
        Assert.Equal((health, steering, 200f, acceleration, speed),
            (manager.playerHealth, manager.steering, manager.steeringResponse, manager.acceleration, manager.maxspeed));
        Host.Trigger(Player, GameObject.Find("Enemy1"));
        // An enemy hit costs 10 health. At tier 2 that is (140 − 10) / 140 ≈ 0.9286.
        Assert.Equal((health - 10) / health, Player.GetComponent<PlayerHealth>().GetHealth(), 4);
    }

    [Fact]
    public void RammingAnEnemyPaysShrinksItsBarAndAtNoHealthExplodesIt()
    {
        Host.Load("Scene1");
        // At 40 health each 10-point ram steps the bar down a quarter: 0.75, then white at 0.5,
        // red at 0.25, and the fourth ram destroys the enemy. ResetTargets sets the follower count
        // to 1 first.
        Only<MySceneManager>().EnemyHealth = 40;
        Host.Run();
        var enemy = GameObject.Find("Enemy1");
        var bar = GameObject.Find("Enemy1HealthBar");
        var rubble = enemy.GetComponent<Health>().bits;
        enemy.SendMessage("ResetTargets");
        Assert.Equal(1, MySceneManager.numberOfCarsFollowing);

        Ram(enemy);
        // One ram adds 50 to both score and points and leaves a small explosion at the player.
        Assert.Equal((50, 50), (Only<ScoreManager>().GetScore(), Only<ScoreManager>().GetPoints()));
        Assert.Equal(Player.transform.position, GameObject.Find("SmallExplosion(Clone)").transform.position);
        Assert.Equal(0.75f, bar.transform.localScale.y, 4);
        Ram(enemy);
        Assert.Equal(Color.white, bar.GetComponent<Renderer>().material.color);
        Ram(enemy);
        Assert.Equal(Color.red, bar.GetComponent<Renderer>().material.color);

        Ram(enemy);
        Assert.False(enemy);
        Assert.False(bar);
        // The wreck explodes at the enemy's spot. All rubble must end within 1 unit of (22, 2,
        // 30). Four rams at 50 make 200 points.
        Assert.Equal(new Vector3(20, 0, 30), GameObject.Find("Explosion(Clone)").transform.position);
        Assert.All(rubble, r => Assert.InRange(Vector3.Distance(r.transform.position, new Vector3(22, 2, 30)), 0, 1));
        Assert.Equal(0, MySceneManager.numberOfCarsFollowing);
        Assert.Equal(1, Only<MySceneManager>().GetNumberOfEnemys());
        Assert.Equal(200, Only<ScoreManager>().GetPoints());
    }

    /// <summary>
    /// Tiers 0–3 pay 50·(tier+1) per ram and the same for a barrel. Tier 4 is expected to pay 0 per
    /// ram but 50 per barrel. Enemy damage does not depend on the tier.
    /// </summary>
    [Theory]
    [InlineData(0, 50, 50)]
    [InlineData(1, 100, 100)]
    [InlineData(2, 150, 150)]
    [InlineData(3, 200, 200)]
    [InlineData(4, 0, 50)]
    public void RamsAndBarrelsPayByScoreBoostTier(int tier, int ramPay, int barrelPay)
    {
        PlayerPrefs.SetInt("ScoreBoost", tier);
        Open("Scene1");
        var enemy = GameObject.Find("Enemy1");
        Ram(enemy);
        Assert.Equal(ramPay, Only<ScoreManager>().GetPoints());
        Assert.Equal(0.5f, enemy.GetComponent<Health>().GetHealth());
        Host.Trigger(GameObject.Find("Barrel"), Player);
        Assert.Equal((ramPay + barrelPay, ramPay + barrelPay), (Only<ScoreManager>().GetScore(), Only<ScoreManager>().GetPoints()));
        // The floating text shows the barrel's pay.
        Assert.Equal("$" + barrelPay, GameObject.Find("Money(Clone)").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void EnemyAndDroppedCarsHurtThePlayerUntilTheLevelIsLost()
    {
        Open("Scene1");
        var player = Player;
        var dropped = new GameObject("Dropped") { tag = "Dropcar" };
        dropped.AddComponent<BoxCollider>();
        // The enemy costs 0.1 health and the barrel costs none, but one of the hits spawns a
        // flare.
        Host.Trigger(player, GameObject.Find("Enemy1"));
        Host.Trigger(player, GameObject.Find("Barrel"));
        Host.Run();
        Assert.True(GameObject.Find("Flare(Clone)"));
        Assert.Equal(0.9f, player.GetComponent<PlayerHealth>().GetHealth(), 4);
        Assert.Equal(0.9f, GameObject.Find("PlayerHealthBar").transform.localScale.y, 4);

        // Nine dropped-car hits at 0.1 each use up the remaining 0.9 of health. The level must
        // then be lost, with the player destroyed and the explosion, debris, wheel and one-shot
        // sound spawned.
        for (int i = 0; i < 9; i++) Host.Trigger(player, dropped);
        Host.Run();
        Assert.Equal(new[] { "Level Failed" }, Drawn());
        Assert.False(player);
        Assert.True(GameObject.Find("One shot audio").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("Explosion(Clone)"));
        Assert.True(GameObject.Find("Debris(Clone)"));
        Assert.True(GameObject.Find("Wheel(Clone)"));
    }

    [Fact]
    public void HealthPickUpRestoresFullHealthAndGoes()
    {
        Open("Scene1");
        var pickUp = new GameObject("HealthPickUp");
        pickUp.AddComponent<AudioSource>();
        pickUp.AddComponent<HealthPowerUp>();
        Host.Trigger(Player, GameObject.Find("Enemy1"));
        // The pickup must restore full health immediately and remove itself within 20 frames.
        Host.Trigger(pickUp, Player);
        Assert.Equal(1, Player.GetComponent<PlayerHealth>().GetHealth());
        Host.Run(20);
        Assert.False(pickUp);
    }

    [Fact]
    public void BarrelPaysThePlayerOnceWithFloatingTextAndAnyContactRemovesIt()
    {
        Open("Scene1");
        var barrel = GameObject.Find("Barrel");
        var other = (GameObject)Object.Instantiate(barrel, new Vector3(5, 0, 5), Quaternion.identity);
        // The sound is stopped between the two triggers, so a second player contact that neither
        // plays the sound again nor pays again shows that the barrel pays only once.
        Host.Trigger(barrel, Player);
        barrel.GetComponent<AudioSource>().Stop();
        Host.Trigger(barrel, Player);
        Assert.False(barrel.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(50, Only<ScoreManager>().GetPoints());
        var text = GameObject.Find("Money(Clone)");
        Assert.Equal(new Vector3(0, 1, 1), text.transform.position);

        // An enemy contact starts the copy's sound but pays nothing. Both barrels must be gone
        // within 20 frames.
        Host.Trigger(other, GameObject.Find("Enemy1"));
        Assert.True(other.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(50, Only<ScoreManager>().GetPoints());
        Host.Run(20);
        Assert.False(barrel);
        Assert.False(other);
        // The text must survive 240 frames and be gone by 260.
        Host.Run(220);
        Assert.True(text);
        Host.Run(20);
        Assert.False(text);
    }

    [Theory]
    [InlineData(0, 4)]
    [InlineData(6, 6)]
    public void DestroyingTheLastEnemyWinsAndTheButtonSavesProgress(int maxLevel, int maxLevelAfter)
    {
        // In Scene3, two rams (20 health) destroy each enemy. Four rams earn 200, so the click
        // must save score 200 and points 1000 + 200.
        PlayerPrefs.SetInt("PlayerPoints", 1000);
        PlayerPrefs.SetInt("MaxLevel", maxLevel);
        Open("Scene3");
        Ram(GameObject.Find("Enemy1"), 2);
        Host.Run();
        Assert.Empty(Drawn());
        Ram(GameObject.Find("Enemy2"), 2);
        Host.Run();
        Assert.Equal(new[] { "Level Complete" }, Drawn());

        Host.Click("Level Complete");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal((200, 1200), (PlayerPrefs.GetInt("PlayerScore"), PlayerPrefs.GetInt("PlayerPoints")));
        // MaxLevel is raised to 4 when it is lower and kept when it is already 6.
        Assert.Equal(maxLevelAfter, PlayerPrefs.GetInt("MaxLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Scene3"));
        Assert.Equal((3, "Scene3"), (SceneManager.GetLastScene(), SceneManager.GetLastSceneName()));
    }

    [Fact]
    public void RunningOutOfTimeWinsAndALaterDeathChangesNothing()
    {
        Host.Load("Scene2");
        // With a 1 s timer, 60 frames pass the deadline. Damage after the win must not undo it,
        // and Scene2's win stores MaxLevel 3.
        Only<MySceneManager>().UseTimer = true;
        Only<MySceneManager>().startTimer = 1;
        Host.Run(60);
        Assert.Equal(new[] { "Level Complete" }, Drawn());
        Player.SendMessage("ApplyDamage", 100f);
        Host.Run();
        Assert.True(Only<MySceneManager>().IsLevelComplete());
        Host.Click("Level Complete");
        Assert.Equal(3, PlayerPrefs.GetInt("MaxLevel"));
    }

    [Fact]
    public void DeathLosesTheLevelEvenWhenTheTimerRunsOutOrTheLastEnemyGoesAfter()
    {
        PlayerPrefs.SetInt("PlayerPoints", 1000);
        Host.Load("Scene1");
        Only<MySceneManager>().UseTimer = true;
        Only<MySceneManager>().startTimer = 1;
        Host.Run();
        // One ram earns 50 before the player dies. Killing every enemy and running out the clock
        // afterwards must still leave the level failed.
        Ram(GameObject.Find("Enemy1"));
        Player.SendMessage("ApplyDamage", 100f);
        Host.Run();
        foreach (var enemy in new[] { "Enemy1", "Enemy2" }) GameObject.Find(enemy).SendMessage("ApplyDamage", 100f);
        Host.Run(60);
        Assert.Equal(0, Only<MySceneManager>().GetNumberOfEnemys());
        Assert.Equal(new[] { "Level Failed" }, Drawn());
        Assert.False(Only<MySceneManager>().IsLevelComplete());

        // The click saves the 50 earned (1050 points) but sets neither MaxLevel nor the Scene1
        // flag.
        Host.Click("Level Failed");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1050, PlayerPrefs.GetInt("PlayerPoints"));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("MaxLevel"), PlayerPrefs.GetInt("Scene1")));
    }
}
