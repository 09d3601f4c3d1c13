/*
 * Exercises hazards, pickups and screen scripts one at a time, mostly on objects built by hand
 * rather than whole scenes. Body makes a tagged object that Host.Collide and Host.Trigger can hit
 * and that scripts can push. Frame counts assume 50 frames per second: a wait of w seconds is
 * checked at w·50 frames. An object is tested with Assert.True or Assert.False through the
 * engine's conversion to bool, which is false once the object has been destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests : EngineTest
{
    /// <summary>
    /// The collider and rigidbody let the body take contacts and receive velocity from the script
    /// under test.
    /// </summary>
    static GameObject Body(string name, string tag, Vector3 position)
    {
        var body = new GameObject(name) { tag = tag };
        body.transform.position = position;
        body.AddComponent<BoxCollider>();
        body.AddComponent<Rigidbody>();
        return body;
    }

    [Fact]
    public void DestroyerSoundsAlwaysAndHitsTaggedBodiesWithForceExplosionAndDamage()
    {
        // Scene1 supplies the Player and Enemy1. The destroyer is added afterward, and the
        // following Run lets it start.
        Open("Scene1");
        var destroyer = new GameObject("Destroyer").AddComponent<Destroyer>();
        destroyer.explosionPrefab = Host.Prefab("Blast");
        destroyer.damage = 5;
        Host.Run();
        var enemy = GameObject.Find("Enemy1");
        // An untagged body must still start the sound but must spawn no blast.
        Host.Collide(destroyer.gameObject, Body("Rock", "Untagged", new Vector3()), new Vector3(), Vector3.up);
        Assert.True(destroyer.audio.isPlaying);
        Assert.False(GameObject.Find("Blast(Clone)"));

        Host.Collide(destroyer.gameObject, Player, new Vector3(0, 0, -1), Vector3.up);
        Host.Collide(destroyer.gameObject, enemy, new Vector3(20, 0, 29), Vector3.forward);
        // Health is read as a fraction of full health. Damage 5 from the player's 100 leaves 0.95.
        // From an enemy's 20, the full health that other tests' rams imply, it leaves 15/20 =
        // 0.75.
        Assert.Equal(0.95f, Player.GetComponent<PlayerHealth>().GetHealth(), 4);
        Assert.Equal(0.75f, enemy.GetComponent<Health>().GetHealth(), 4);
        Assert.True(Player.rigidbody.velocity.z > 0);
        // The blast found is expected at the player's contact point, not at the enemy's contact
        // point at (20, 0, 29).
        Assert.Equal(new Vector3(0, 0, -1), GameObject.Find("Blast(Clone)").transform.position);
    }

    [Fact]
    public void MineGoesOffOnlyUnderThePlayer()
    {
        // No scene is loaded, so the mine stands alone. An Enemy-tagged contact must neither
        // destroy it nor play its sound; a Player contact plus one frame must remove it and leave
        // a Boom clone.
        var mine = new GameObject("Mine");
        mine.AddComponent<AudioSource>().clip = Host.Clip("Bang", 1);
        mine.AddComponent<Explode>().explosion = Host.Prefab("Boom");
        Host.Collide(mine, Body("Enemy", "Enemy", new Vector3()), new Vector3(), Vector3.up);
        Host.Run();
        Assert.True(mine);
        Assert.False(mine.GetComponent<AudioSource>().isPlaying);
        Host.Collide(mine, Body("Player", "Player", new Vector3()), new Vector3(), Vector3.up);
        Host.Run();
        Assert.False(mine);
        Assert.True(GameObject.Find("Boom(Clone)"));
    }

    [Fact]
    public void RepelPushesAndTurnsCarsBallsArePushedAndPowerUpDropsABall()
    {
        // The car starts at a yaw of 30 degrees. One contact must set its velocity to 100 along x
        // and turn it to 60 degrees, a further 30.
        var repel = new GameObject("Repel").AddComponent<RepelCar>();
        var car = Body("Car", "Enemy", new Vector3(3, 0, 0));
        car.transform.rotation = Quaternion.Euler(new Vector3(0, 30, 0));
        Host.Collide(repel.gameObject, car, new Vector3(1, 0, 0), Vector3.up);
        Assert.Equal(new Vector3(100, 0, 0), car.rigidbody.velocity);
        Assert.Equal(60, car.transform.rotation.eulerAngles.y, 2);

        var ball = Body("Ball", "Ball", new Vector3(0, 0, 5));
        // The contact at z 4 is behind the ball at z 5, so the push must give it a positive z
        // velocity.
        Host.Collide(new GameObject("Bumper").AddComponent<ballMovement>().gameObject, ball, new Vector3(0, 0, 4), Vector3.up);
        Assert.True(ball.rigidbody.velocity.z > 0);

        var powerUp = new GameObject("PowerUp").AddComponent<PowerUp>();
        powerUp.ball = Host.Prefab("DroppedBall");
        powerUp.dropSpot = new GameObject("Spot").transform;
        powerUp.dropSpot.position = new Vector3(7, 10, 7);
        // The dropped ball must appear exactly at dropSpot. Ten frames later the power-up object
        // itself is expected to be gone.
        Host.Trigger(powerUp.gameObject, Body("Player", "Player", new Vector3()));
        Assert.Equal(new Vector3(7, 10, 7), GameObject.Find("DroppedBall(Clone)").transform.position);
        Host.Run(10);
        Assert.False(powerUp);
    }

    [Fact]
    public void PlaneTriggerSendsThePlaneWhoseClipEventsDropACar()
    {
        var plane = new GameObject("Plane");
        plane.transform.position = new Vector3(0, 50, 0);
        plane.AddComponent<AudioSource>();
        var animator = plane.AddComponent<Animator>();
        var move = plane.AddComponent<MovePlane>();
        move.Car = Host.Prefab("DropCar");
        var trigger = new GameObject("PlaneTrigger");
        trigger.AddComponent<AudioSource>().clip = Host.Clip("Siren", 2);
        trigger.AddComponent<TriggerPlane>().Plane = move;
        // This frame starts the scripts before the player enters the trigger.
        Host.Run();
        Host.Trigger(trigger, Body("Player", "Player", new Vector3()));
        Assert.Equal(new[] { "TriggerPlane" }, animator.triggers);
        // After ten frames the trigger object is gone, but its siren keeps playing on the separate
        // "One shot audio" object.
        Host.Run(10);
        Assert.False(trigger);
        Assert.True(GameObject.Find("One shot audio").GetComponent<AudioSource>().isPlaying);

        // These SendMessage calls stand in for the animation clip's events: start the engine
        // sound, drop a car at the plane's position, then stop the sound.
        plane.SendMessage("EnginePlay");
        Assert.True(plane.GetComponent<AudioSource>().isPlaying);
        plane.SendMessage("DropCar");
        Assert.Equal(new Vector3(0, 50, 0), GameObject.Find("DropCar(Clone)").transform.position);
        plane.SendMessage("EngineStop");
        Assert.False(plane.GetComponent<AudioSource>().isPlaying);
    }

    [Theory]
    [InlineData(0, 15)]
    [InlineData(1, 4)]
    [InlineData(2, 3)]
    [InlineData(3, 2)]
    public void RightCarButtonShowsAfterTheStallWaitAndRightsTheCar(int flipTime, float wait)
    {
        // The saved FlipTime tier chooses how long the car must stay upside down: tier 0 waits 15
        // s, 1 waits 4 s, 2 waits 3 s, 3 waits 2 s.
        PlayerPrefs.SetInt("FlipTime", flipTime);
        Host.Load("Scene1");
        var button = GameObject.Find("RightCar");
        Host.Run();
        // A roll of 180 degrees with a yaw of 90 leaves the car upside down and heading along +x.
        Player.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 180));
        // The test checks five frames on each side of the wait. For tier 1, the button must still
        // be hidden after 4·50−5 = 195 frames and must show by frame 205.
        Host.Run((int)(wait * 50) - 5);
        Assert.False(button.activeSelf);
        Host.Run(10);
        Assert.True(button.activeSelf);

        // Pressing must lift the car to y = 1, set it upright and keep its +x heading. Once it
        // moves again, the next frame must hide the button.
        button.SendMessage("OnPress", true);
        Assert.Equal(1, Player.transform.position.y, 4);
        Assert.Equal(0, Vector3.Angle(Player.transform.rotation * Vector3.up, Vector3.up), 2);
        Assert.Equal(0, Vector3.Angle(Player.transform.forward, new Vector3(1, 0, 0)), 2);
        Player.rigidbody.velocity = new Vector3(0, 0, 1);
        Host.Run();
        Assert.False(button.activeSelf);
    }

    [Fact]
    public void EnemiesChaseThePlayerWithinTheLimitAndGoBackToTheirRoute()
    {
        Host.Load("Scene1");
        // The manager is set before the first frame so that its start-up uses these values. After
        // 100 frames (2 s), exactly one of the two enemies must be targeting the player.
        var manager = Only<MySceneManager>();
        (manager.BreakBegin, manager.BreakEnd, manager.ResetPeriod, manager.numberOfCarsToFollow) = (1, 2, 5, 0);
        Host.Run(100);
        var chasers = new[] { GameObject.Find("Enemy1"), GameObject.Find("Enemy2") }
            .Where(e => e.GetComponent<CarAIControl>().target == Player.transform).ToArray();
        var chaser = Assert.Single(chasers);
        Assert.Equal(1, MySceneManager.numberOfCarsFollowing);

        // Hitting the player must send the chaser back to its waypoints and drop the follower
        // count to 0. A further StopFollowing must not push the count below 0.
        Host.Collide(chaser, Player, new Vector3(), Vector3.up);
        Assert.Equal("Waypoints", chaser.GetComponent<CarAIControl>().target.name);
        Assert.Equal(0, MySceneManager.numberOfCarsFollowing);
        chaser.SendMessage("StopFollowing");
        Assert.Equal(0, MySceneManager.numberOfCarsFollowing);
        // 250 frames is the 5 s ResetPeriod, after which one car is expected to be chasing again.
        Host.Run(250);
        Assert.Equal(1, MySceneManager.numberOfCarsFollowing);
    }

    [Theory]
    [InlineData(100, -1, true)]
    [InlineData(100, 1, false)]
    [InlineData(102, -1, false)]
    public void ANearCarFacingThePlayerTurnsAtOnce(float x, float facing, bool turns)
    {
        // The player stands at x 97. At x 100 the enemy is 3 away, and it must turn only when
        // facing −x toward the player. At x 102, 5 away, it must not turn even when facing the
        // player.
        Open("Scene1");
        Player.transform.position = new Vector3(97, 0, 0);
        var enemy = GameObject.Find("Enemy1");
        enemy.transform.position = new Vector3(x, 0, 0);
        enemy.transform.rotation = Quaternion.LookRotation(new Vector3(facing, 0, 0));
        Host.Run();
        Assert.Equal(turns, enemy.GetComponent<CarAIControl>().target == Player.transform);
        Assert.Equal(turns ? 1 : 0, MySceneManager.numberOfCarsFollowing);
    }

    [Fact]
    public void TutorialStopsTimeOnTheFirstPlayOnly()
    {
        // The first tutorial freezes time on its first frame, and TurnOn restores time and removes
        // it. A second tutorial must remove itself without freezing time.
        var tutorial = new GameObject("Tutorial").AddComponent<Tutscript>();
        Host.Run();
        Assert.Equal(0, Time.timeScale);
        tutorial.TurnOn();
        Host.Run();
        Assert.Equal(1, Time.timeScale);
        Assert.False(tutorial);

        var again = new GameObject("Tutorial").AddComponent<Tutscript>();
        Host.Run();
        Assert.Equal(1, Time.timeScale);
        Assert.False(again);
    }

    [Fact]
    public void PressingThePauseButtonStopsTime()
    {
        var holder = new GameObject("Pause");
        // The holder stays inactive while the button is assigned, so the script starts with
        // pauseButton already set.
        holder.SetActive(false);
        var pause = holder.AddComponent<Pause>();
        pause.pauseButton = holder.AddComponent<GUITexture>();
        pause.pauseButton.pixelInset = new Rect(10, 10, 50, 50);
        holder.SetActive(true);
        Host.Click(100, 100);
        Host.Run();
        Assert.Equal(1, Time.timeScale);
        // Clicks are given from the top left. Screen.height − 30 lies 30 px from the bottom,
        // inside the inset's 10–60 band. The earlier click at (100, 100) lies outside it.
        Host.Click(30, Screen.height - 30);
        Host.Run();
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void VictoryScreenCyclesItsSixCarsAndItsButtonsLoadLevels()
    {
        var screen = new GameObject("Victory").AddComponent<VictoryScreenSwich>();
        screen.cam = new GameObject("Camera").AddComponent<AutoCam>();
        screen.timescale = 1;
        screen.Cars = new Transform[6];
        for (int i = 0; i < 6; i++) screen.Cars[i] = new GameObject("Car" + i).transform;
        Host.Run();
        // Each 51 frames, just over a second at time scale 1, moves the camera to the next car,
        // wrapping after six. Step 6 returns to Cars[0] and step 7 goes to Cars[1].
        for (int i = 1; i <= 7; i++) {
            Host.Run(51);
            Assert.Equal(screen.Cars[i % 6], screen.cam.target);
        }

        Open("Scene4");
        var victory = new GameObject("Buttons").AddComponent<VictSript>();
        // Levels load at the end of a frame, so Run is needed before the loaded level is checked.
        // Restart reloads Scene4, index 4; Menu loads Intro.
        victory.Restart();
        Host.Run();
        Assert.Equal(4, Application.loadedLevel);
        Assert.False(victory);
        new GameObject("Buttons").AddComponent<VictSript>().Menu();
        Host.Run();
        Assert.Equal("Intro", Application.loadedLevelName);
    }

    [Fact]
    public void TextureScrollsWithTimeAndTrailerButtonFadesItsWidget()
    {
        var scroll = new GameObject("Sky");
        scroll.AddComponent<Renderer>();
        var script = scroll.AddComponent<ScrollSript>();
        (script.XSpeed, script.YSpeed) = (2, 3);
        // 50 frames make one second, so the offset equals each speed times 1: (2, 3).
        Host.Run(50);
        var offset = scroll.GetComponent<Renderer>().material.mainTextureOffset;
        Assert.Equal(2, offset.x, 3);
        Assert.Equal(3, offset.y, 3);

        var trailer = new GameObject("Trailer").AddComponent<trailerscrip>();
        trailer.root = trailer.gameObject.AddComponent<UIWidget>();
        // Pressing the button must fade the widget's alpha to 0.01.
        trailer.ButtonPressed();
        Assert.Equal(0.01f, trailer.root.alpha);
    }
}
