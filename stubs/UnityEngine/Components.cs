// Stand-in for the game engine (UnityEngine): the built-in components and assets the scripts use.
// Physics, sound and rendering are not rebuilt: the host delivers contacts, and these parts hold their values.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    // A contact the host fills: the other object and where the two touched.
    public class Collision
    {
        internal Collision(GameObject other, ContactPoint[] contacts)
        {
            gameObject = other;
            this.contacts = contacts;
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public ContactPoint[] contacts { get; }
    }

    public struct ContactPoint
    {
        internal ContactPoint(Vector3 point, Vector3 normal)
        {
            this.point = point;
            this.normal = normal;
        }

        public Vector3 point { get; }
        public Vector3 normal { get; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        // Pushes the body away from the point, weaker with distance, not at all beyond the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            var away = transform.position - explosionPosition;
            float falloff = 1 - away.magnitude / explosionRadius;
            if (falloff > 0) velocity = velocity + away.normalized * (explosionForce * falloff);
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position) => velocity = velocity + force;
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        // Plays on a new object of its own at the point, which is destroyed when the clip ends.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var shot = new GameObject("One shot audio").AddComponent<AudioSource>();
            shot.transform.position = position;
            shot.clip = clip;
            shot.Play();
            Destroy(shot.gameObject, clip.length);
        }
    }

    public class Animator : Behaviour
    {
        internal readonly System.Collections.Generic.List<string> triggers = new System.Collections.Generic.List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Rect GetScreenRect() => pixelInset;
    }

    public class Texture2D : Object { }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    // Drawn only in the engine's editor, which is not here.
    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
