// The scene table: the build list and the objects each scene holds, as the scene files would.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Use hooks Build into the host, which calls it with the scene's name from EndOfFrame on each
/// level load, after it has killed every root object not kept by DontDestroyOnLoad.
/// </summary>
public static class Scenes
{
    // The build index of SceneK is K: a won level's index + 1 is the next level.
    public static readonly string[] BuildList = new[] { "Intro" }
        .Concat(Enumerable.Range(1, 12).Select(k => "Scene" + k)).Concat(new[] { "MainMenu", "Shop" }).ToArray();

    /// <summary>
    /// Must run before Host.Load, because the host resolves a scene name through BuildList and
    /// builds the scene only through SceneBuilder.
    /// </summary>
    public static void Use()
    {
        Host.BuildList = BuildList;
        Host.SceneBuilder = Build;
    }

    /// <summary>
    /// Any name other than Intro, MainMenu and Shop builds a level, so Scene1 to Scene12 all get
    /// the same layout.
    /// </summary>
    static void Build(string name)
    {
        if (name == "Intro") {
            var intro = new GameObject("Intro").AddComponent<IntroScene>();
            intro.width = 200;
            intro.height = 60;
            intro._buttonMain = new GUISkin();
            new GameObject("Admob").AddComponent<AdmobAdListener>();
        } else if (name == "MainMenu") {
            var menu = new GameObject("MainMenu").AddComponent<MainMeunScene>();
            menu._button = new GUISkin();
            menu._buttonX = new GUISkin();
            menu._buttonMain = new GUISkin();
            menu.menuRect = new List<Rect>();
            menu.menuMainRect = new List<Rect>();
        } else if (name == "Shop") {
            var store = new GameObject("Store").AddComponent<StoreManager>();
            store._buttonMain = new GUISkin();
            store.menuRect = new List<Rect>();
            store.menuMainRect = new List<Rect>();
        } else {
            Level();
        }
    }

    static void Level()
    {
        // CarGUI's button reaches the scene manager through FindObjectOfType, which searches live
        // objects only, so the manager must be on a live object like this one.
        new GameObject("SceneManager").AddComponent<MySceneManager>();
        new GameObject("ScoreManager").AddComponent<ScoreManager>();
        new GameObject("CarGUI").AddComponent<CarGUI>();

        var player = Car("Player", "Player", new Vector3(0, 0, 0));
        var health = player.AddComponent<PlayerHealth>();
        // Host.Prefab objects are left out of the live list and Wake returns early for them, so
        // their scripts never wake and they serve only as templates for Instantiate.
        health.explosion = Host.Prefab("Explosion");
        health.flare = Host.Prefab("Flare");
        health.bits = new[] { Host.Prefab("Debris").AddComponent<Rigidbody>(), Host.Prefab("Wheel").AddComponent<Rigidbody>() };
        // The bar is a child of the car, so Kill destroys it with the car.
        Bar(player).AddComponent<PlayerHealthBar>();
        player.AddComponent<FixIfStalled>();
        player.AddComponent<CarSelfRighting>();
        new GameObject("RightCar").AddComponent<UIEventTrigger>();

        // Both enemies are given this one Waypoints transform, both as their AI target and as
        // ResetTarget's waypoint target.
        var route = new GameObject("Waypoints").transform;
        for (int i = 1; i <= 2; i++) {
            // The names give Enemy1 and Enemy2, which Program looks up by name; i = 1 places the
            // car at (20, 0, 30), and i = 2 at (40, 0, 30).
            var enemy = Car("Enemy" + i, "Enemy", new Vector3(20 * i, 0, 30));
            var enemyHealth = enemy.AddComponent<Health>();
            enemyHealth.explosion = Host.Prefab("Explosion");
            enemyHealth.smallExplosion = Host.Prefab("SmallExplosion");
            // Unlike the player's bits, these rubble bodies are live objects, not prefabs.
            enemyHealth.bits = new[] { new GameObject("Rubble").AddComponent<Rigidbody>(), new GameObject("Rubble").AddComponent<Rigidbody>() };
            var bar = Bar(enemy);
            bar.AddComponent<Renderer>();
            bar.AddComponent<HealthBar>();
            enemy.AddComponent<CarAIControl>().SetTarget(route);
            var chase = enemy.AddComponent<ResetTarget>();
            chase.mainTarget = player.transform;
            chase.wayPortTarget = route;
        }

        var barrel = new GameObject("Barrel");
        barrel.transform.position = new Vector3(0, 0, 15);
        barrel.AddComponent<BoxCollider>();
        barrel.AddComponent<AudioSource>();
        // Instantiate, given a component of this prefab, copies the whole object and returns the
        // copy's matching component.
        var money = Host.Prefab("Money");
        money.AddComponent<MoveAndDestroyText>();
        barrel.AddComponent<DestroyBarrel>().money = money.AddComponent<TextMesh>();
    }

    static GameObject Car(string name, string tag, Vector3 position)
    {
        var car = new GameObject(name) { tag = tag };
        car.transform.position = position;
        car.AddComponent<BoxCollider>();
        car.AddComponent<Rigidbody>();
        // The crash clip lasts 1 second; PlayClipAtPoint destroys its sound object once that time
        // has passed.
        car.AddComponent<AudioSource>().clip = Host.Clip("Crash", 1);
        return car;
    }

    /// <summary>
    /// The name is the car's name with HealthBar appended, for example PlayerHealthBar or
    /// Enemy1HealthBar.
    /// </summary>
    static GameObject Bar(GameObject car)
    {
        var bar = new GameObject(car.name + "HealthBar");
        bar.transform.parent = car.transform;
        return bar;
    }
}
