// Stand-in for the Unity engine, a host these machines lack: time, input, screen, level loading,
// saved preferences, resources and physics queries, with the members the game's scripts call.
// There is no physics world here: rays find nothing and contacts come from Host.Touch.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float maximumDeltaTime = 1 / 3f;
    }

    public enum KeyCode { A, C, F, G, R, T, Space, Escape }

    public enum Space { World, Self }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new(), pressed = new();
        internal static readonly Dictionary<string, float> axes = new();
        /// <summary>No phone here, so no tilt; nothing the game does rests on it.</summary>
        public static Vector3 acceleration => Vector3.zero;
        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>True only in the frame the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 480;
    }

    public static class Application
    {
        internal static string loading;

        /// <summary>The level loads at the end of the frame, by its index in Host.levels or by name.</summary>
        public static void LoadLevel(int index) => loading = Host.levels[index];
        public static void LoadLevel(string name) => loading = name;
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new();
        public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        internal static readonly HashSet<(int, int)> ignored = new();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            ignored.Remove((layer1, layer2));
            ignored.Remove((layer2, layer1));
            if (ignore)
                ignored.Add((layer1, layer2));
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored.Contains((layer1, layer2)) || ignored.Contains((layer2, layer1));

        /// <summary>No colliders have shapes here, so a ray finds nothing.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            return false;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
        public bool isKinematic;

        public void Sleep() => velocity = Vector3.zero;

        /// <summary>A force over one physics step, on a body of mass 1; none on a kinematic body.</summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic)
                velocity += force * Time.fixedDeltaTime;
        }

        /// <summary>Pushes away from position, weaker with distance and none beyond radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            var away = transform.position - explosionPosition;
            if (away.magnitude <= explosionRadius)
                AddForce(away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius)));
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public struct WheelHit
    {
        public float sidewaysSlip;
    }

    public class WheelCollider : Collider
    {
        internal WheelHit? groundHit;
        public float motorTorque;
        public Vector3 center;
        public float suspensionDistance = 0.3f;
        public float radius = 0.5f;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = groundHit ?? default;
            return groundHit.HasValue;
        }
    }

    public class Collision
    {
        internal Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
        public Rigidbody rigidbody => gameObject.rigidbody;
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    /// <summary>Every clip is a blank one that plays until another is played.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new();
        string playing;

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => enabled && playing == name;

        internal override Component Copy()
        {
            var copy = (Animation)base.Copy();
            copy.states = new();
            return copy;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new();
        public Texture mainTexture;
        public Vector2 mainTextureOffset { get => offsets.TryGetValue("_MainTex", out var v) ? v : default; set => SetTextureOffset("_MainTex", value); }
        public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
    }

    public class Renderer : Component
    {
        Material own;

        /// <summary>This renderer's own material; a copy of the renderer gets a new one.</summary>
        public Material material => own ??= new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.own = null;
            return copy;
        }
    }

    /// <summary>No speaker here: a sound that plays is not heard.</summary>
    public class AudioSource : Behaviour
    {
        public void Play()
        {
        }
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
    }

    public class AddComponentMenuAttribute : System.Attribute
    {
        public AddComponentMenuAttribute(string menuName)
        {
        }
    }
}
