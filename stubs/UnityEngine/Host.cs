// The host's part of the engine stand-in: what the engine's player does around the scripts. It holds the
// build list and the scene builder, loads scenes, runs frames (Start, FixedUpdate, Update, invokes,
// LateUpdate, OnGUI, then destroys and level loads), takes keys, clicks and contacts, and shows the
// buttons the last OnGUI pass drew. The scripts never call it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        public record DrawnButton(string text, Rect rect, bool enabled);

        internal class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal float at, repeat;
        }

        public static string[] BuildList = new string[0];
        public static Action<string> SceneBuilder = name => { };
        public static bool HasQuit { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<(Object target, float at)> later = new List<(Object, float)>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<DrawnButton> buttons = new List<DrawnButton>();
        internal static readonly List<string> log = new List<string>();
        internal static int? pendingLevel;
        static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        static Vector3? nextClick;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // The buttons of the last OnGUI pass, in the order drawn.
        public static IReadOnlyList<DrawnButton> Buttons => buttons;
        public static IReadOnlyList<string> Log => log;

        // Destroys every object and starts the engine afresh.
        public static void Reset()
        {
            foreach (var g in objects.ToList()) Kill(g);
            doomed.Clear();
            later.Clear();
            invokes.Clear();
            buttons.Clear();
            log.Clear();
            PlayerPrefs.DeleteAll();
            pendingLevel = null;
            nextKeys.Clear();
            nextClick = GUI.click = null;
            Input.keysDown.Clear();
            Input.mouseDown = false;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Screen.width = 1024;
            Screen.height = 768;
            Application.loadedLevel = -1;
            Application.loadedLevelName = "";
            HasQuit = false;
            Random.source = new System.Random(1);
        }

        // Loads a scene now.
        public static void Load(string name)
        {
            Application.LoadLevel(name);
            EndOfFrame();
        }

        // Runs frames of the given step until the game quits.
        public static void Run(int frames = 1, float step = 0.02f)
        {
            for (int i = 0; i < frames && !HasQuit; i++) Frame(step);
        }

        // For the next frame.
        public static void Press(KeyCode key) => nextKeys.Add(key);

        // Presses the mouse in the next frame at a point in GUI pixels (from the top left).
        public static void Click(float x, float y) => nextClick = new Vector3(x, y);

        // Clicks the middle of the first button drawn with this text, and runs that frame.
        public static void Click(string text)
        {
            var button = buttons.FirstOrDefault(b => b.text == text) ?? throw new ArgumentException("No button '" + text + "' is drawn");
            Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
            Run();
        }

        // An object that scenes refer to but that is not live: Instantiate copies it.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name) { prefab = true };
            objects.Remove(prefab);
            return prefab;
        }

        // A blank sound of the given length, standing in for the game's audio.
        public static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

        public static void Trigger(GameObject target, GameObject other) =>
            target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);

        public static void Collide(GameObject target, GameObject other, Vector3 point, Vector3 normal) =>
            target.SendMessage("OnCollisionEnter", new Collision(other, new[] { new ContactPoint(point, normal) }), SendMessageOptions.DontRequireReceiver);

        internal static List<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();

        internal static List<GameObject> Children(GameObject parent) => objects.Where(g => ReferenceEquals(g.transform.parent, parent.transform)).ToList();

        // Calls an engine message by name at any access level; false when the script has no such method.
        internal static bool Call(Component target, string name, object value = null)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var method)) {
                for (var type = key.Item1; method == null && type != null; type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return false;
            try {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            } catch (TargetInvocationException e) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        static IEnumerable<MonoBehaviour> Scripts(bool started = true) =>
            Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()
                .Where(b => b.started == started && b.awake && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);

        static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.keysDown = nextKeys;
            nextKeys = new HashSet<KeyCode>();
            Input.mouseDown = nextClick != null;
            if (nextClick is Vector3 at) Input.mousePosition = new Vector3(at.x, Screen.height - at.y);
            GUI.click = nextClick;
            nextClick = null;

            foreach (var script in Scripts(false)) {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts()) Call(script, "FixedUpdate");
            foreach (var script in Scripts()) Call(script, "Update");
            foreach (var invocation in invokes.Where(i => i.at <= Time.time).ToList()) {
                if (invocation.repeat > 0) invocation.at += invocation.repeat;
                else invokes.Remove(invocation);
                if (!invocation.target.destroyed) Call(invocation.target, invocation.method);
            }
            foreach (var script in Scripts()) Call(script, "LateUpdate");

            buttons.Clear();
            foreach (var script in Scripts()) {
                GUI.enabled = true;
                GUI.skin = null;
                GUI.offset = new Vector2();
                GUI.groups.Clear();
                Call(script, "OnGUI");
            }
            GUI.click = null;
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            doomed.AddRange(later.Where(d => d.at <= Time.time).Select(d => d.target));
            later.RemoveAll(d => d.at <= Time.time);
            while (doomed.Count > 0) {
                var now = doomed.ToList();
                doomed.Clear();
                now.ForEach(Kill);
            }
            if (pendingLevel is int level) {
                pendingLevel = null;
                foreach (var g in objects.Where(g => !g.kept && g.transform.parent == null).ToList()) Kill(g);
                Application.loadedLevel = level;
                Application.loadedLevelName = BuildList[level];
                SceneBuilder(BuildList[level]);
            }
            // None run after their object is destroyed.
            invokes.RemoveAll(i => i.target.destroyed);
        }

        // Runs OnDisable, then the object (with its children and components) is gone.
        static void Kill(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject g) {
                Children(g).ForEach(Kill);
                g.components.ToList().ForEach(Kill);
                objects.Remove(g);
            } else if (target is Component part) {
                if (part is Behaviour b && b.awake && b.enabled && part.gameObject.activeInHierarchy) Call(b, "OnDisable");
                part.gameObject.components.Remove(part);
            }
            target.destroyed = true;
        }
    }
}
