// Stand-in for the part of the Unity player that a game's scripts never call: it keeps the assets
// and the build settings, steps the frames, moves rigidbodies at their velocity, reports contacts,
// takes keys, axes and wheel contact, and loads levels. The start and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        static double clock, fixedClock;

        /// <summary>The build settings: the level names by index.</summary>
        public static string[] levels;

        /// <summary>Builds the named level; called once the old scene is cleared.</summary>
        public static Action<string> loadLevel;

        /// <summary>A new engine: no scene, assets, time, input, saved values or levels.</summary>
        public static void Clear()
        {
            ClearScene();
            Resources.assets.Clear();
            PlayerPrefs.values.Clear();
            Physics.ignored.Clear();
            Input.held.Clear();
            Input.pressed.Clear();
            Input.axes.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            Time.maximumDeltaTime = 1 / 3f;
            clock = fixedClock = 0;
            Application.loading = null;
            levels = null;
            loadLevel = null;
            Random.generator = new System.Random(1);
        }

        /// <summary>Keeps an object out of the scene as the asset Resources.Load finds by name.</summary>
        public static void AddAsset(string name, Object asset)
        {
            (asset as GameObject)?.Remove(false);
            asset.name = name;
            Resources.assets[name] = asset;
        }

        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.pressed.Add(key);
        }

        public static void Release(KeyCode key) => Input.held.Remove(key);
        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;
        public static void SetGroundHit(WheelCollider wheel, float sidewaysSlip) => wheel.groundHit = new WheelHit { sidewaysSlip = sidewaysSlip };

        /// <summary>A contact, sent to both objects as the physics would: OnTriggerEnter when
        /// either collider is a trigger, else OnCollisionEnter.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            if (a.collider.isTrigger || b.collider.isTrigger)
            {
                a.SendMessage("OnTriggerEnter", b.collider);
                b.SendMessage("OnTriggerEnter", a.collider);
            }
            else
            {
                a.SendMessage("OnCollisionEnter", new Collision(b));
                b.SendMessage("OnCollisionEnter", new Collision(a));
            }
        }

        /// <summary>One frame of the given real seconds: Awake and Start where due, the fixed steps
        /// that the scaled time holds (each FixedUpdate, then rigidbodies move), Update, LateUpdate,
        /// then a level load if one was asked for.</summary>
        public static void Step(float seconds = 0.02f)
        {
            Time.deltaTime = Math.Min(seconds * Time.timeScale, Time.maximumDeltaTime);
            clock += Time.deltaTime;
            Time.time = (float)clock;
            var live = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => !b.awoken && Alive(b)))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var b in live.Where(b => !b.started && b.enabled && Alive(b)))
            {
                b.started = true;
                b.Call("Start");
            }
            float frameDelta = Time.deltaTime;
            while (fixedClock + Time.fixedDeltaTime <= clock + 1e-6)
            {
                fixedClock += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Run(live, "FixedUpdate");
                foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)))
                    if (!body.isKinematic)
                        body.transform.position += body.velocity * Time.fixedDeltaTime;
            }
            Time.deltaTime = frameDelta;
            Run(live, "Update");
            Run(live, "LateUpdate");
            Input.pressed.Clear();
            if (Application.loading != null)
            {
                var level = Application.loading;
                Application.loading = null;
                ClearScene();
                loadLevel?.Invoke(level);
            }
        }

        static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject && b.gameObject.activeInHierarchy;

        static void Run(List<MonoBehaviour> live, string message)
        {
            foreach (var b in live)
                if (b.started && b.enabled && Alive(b))
                    b.Call(message);
        }

        static void ClearScene()
        {
            foreach (var g in GameObject.scene.ToArray())
                g.Remove(true);
        }
    }
}
