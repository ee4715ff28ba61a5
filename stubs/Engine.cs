// Stand-in for Unity's player, the host side: scenes built in code, the frame loop, the pointer, keys and tilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator it; public float wake; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        internal static Scene active;
        internal static object pending;
        internal static float time, dt;
        internal static Vector3 mouse, tilt;
        internal static bool held, down, up;
        static bool heldBefore;
        static int frameCount;
        static GameObject pressed;

        public static bool QuitRequested { get; internal set; }

        /// <summary>Registers a scene in build order (index 0 first) with the method that creates its objects.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static void LoadFirst() { pending = 0; Load(); }
        /// <summary>An asset object outside the scene, such as a prefab.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { asset = true };
        /// <summary>Pointer in screen pixels (720 x 1280); each runs one frame.</summary>
        public static void Press(float x, float y) { mouse = new Vector3(x, y); held = true; Frame(); }
        public static void Drag(float x, float y) { mouse = new Vector3(x, y); Frame(); }
        public static void Release() { held = false; Frame(); }
        public static void Key(KeyCode key, bool isHeld) { if (isHeld) keys.Add(key); else keys.Remove(key); }
        public static void Tilt(Vector3 acceleration) => tilt = acceleration;
        public static void Run(float seconds) { for (float end = time + seconds; time < end - 1e-4f;) Frame(); }

        public static void Reset()
        {
            objects.Clear(); doomed.Clear(); routines.Clear(); scenes.Clear(); touching.Clear();
            DOTween.tweens.Clear(); PlayerPrefs.ints.Clear(); keys.Clear(); keysDown.Clear(); keysBefore.Clear();
            AdsHandler.Instance.Asked.Clear();
            active = default; pending = null; pressed = null;
            time = dt = 0; frameCount = 0; mouse = tilt = Vector3.zero;
            held = down = up = heldBefore = QuitRequested = false;
        }

        public static void Frame(float delta = 1 / 60f)
        {
            dt = delta; time += delta; frameCount++;
            down = held && !heldBefore; up = !held && heldBefore; heldBefore = held;
            keysDown = new HashSet<KeyCode>(keys.Except(keysBefore)); keysBefore = new HashSet<KeyCode>(keys);

            // Awake and Start run here only at the start of the next Frame after an object
            // appears, so code right after new GameObject, AddComponent or Instantiate sees them
            // not yet called; Unity runs Awake for an active object during those calls.
            foreach (var c in All()) if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            foreach (var b in All().OfType<Behaviour>()) if (b.enabled && !b.started) { b.started = true; Send(b, "Start"); }
            // Trigger pairs here need no Rigidbody and are tested as boxes once each Frame before
            // Update; Unity needs a Rigidbody on one of the two and reports them from its physics
            // step.
            Triggers();
            if (down) Send(pressed = Pick(Camera.main.ScreenToWorldPoint(mouse), false)?.gameObject, "OnMouseDown");
            else if (held) Send(pressed, "OnMouseDrag");
            if (up) { Send(pressed, "OnMouseUp"); pressed = null; }
            foreach (var b in All().OfType<Behaviour>()) if (b.enabled && b.started) Send(b, "Update");

            foreach (var r in routines.ToArray())
            {
                // A routine ends here only when its owner is destroyed; Unity also stops an
                // object's coroutines when the object is deactivated.
                if (!r.owner) routines.Remove(r);
                else if (r.frame < frameCount && time >= r.wake - 1e-4f) { routines.Remove(r); Step(r); }
            }
            DOTween.Step(dt);
            foreach (var a in All().OfType<Animator>()) if (a.enabled) a.Advance(dt);

            foreach (var o in doomed.ToArray()) Kill(o);
            doomed.Clear();
            if (pending != null) Load();
        }

        /// <summary>Active scene objects.</summary>
        internal static IEnumerable<GameObject> Scene() => objects.Where(o => o.activeInHierarchy && !o.Root.asset);

        /// <summary>Components of active scene objects, checked again as each is reached.</summary>
        internal static IEnumerable<Component> All()
        {
            foreach (var o in Scene().ToArray())
                foreach (var c in o.comps.ToArray())
                    if (!c.gone && o.activeInHierarchy) yield return c;
        }

        // Runs the method of that name, public or private; one without a parameter ignores the value.
        internal static bool Call(MonoBehaviour b, string name, object value)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = key.Item1; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name);
                methods[key] = m;
            }
            if (m == null) return false;
            var args = m.GetParameters().Length == 0 ? null : new[] { value };
            if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine) b.StartCoroutine(routine);
            return true;
        }

        static void Send(Component c, string name, object value = null) { if (c is MonoBehaviour b) Call(b, name, value); }

        // Mouse and trigger messages reach every behaviour of the object, enabled or not.
        static void Send(GameObject g, string name, object value = null)
        {
            if (g && g.activeInHierarchy) foreach (var b in g.comps.OfType<MonoBehaviour>().ToArray()) Call(b, name, value);
        }

        internal static void Step(Routine r)
        {
            if (!r.it.MoveNext()) return;
            // A yielded Coroutine or IEnumerator is not waited on here and resumes the next Frame,
            // whereas Unity waits until that inner routine finishes.
            r.wake = time + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frameCount;
            routines.Add(r);
        }

        static Vector3? Size(Component c) => c is Collider a ? a.Size : c is Collider2D b ? b.Size : (Vector3?)null;
        static bool Trigger(Component c) => c is Collider a ? a.isTrigger : ((Collider2D)c).isTrigger;

        /// <summary>The collider that holds the point, nearest the camera first.</summary>
        internal static Component Pick(Vector3 p, bool only2D) => All()
            .Where(c => (c is Collider2D || (!only2D && c is Collider)) && Math.Abs(p.x - c.transform.position.x) * 2 <= Size(c).Value.x
                && Math.Abs(p.y - c.transform.position.y) * 2 <= Size(c).Value.y)
            .OrderBy(c => c.transform.position.z).FirstOrDefault();

        static void Triggers()
        {
            var cs = All().Where(c => Size(c).HasValue).ToList();
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Component a = cs[i], b = cs[j];
                    Vector3 d = a.transform.position - b.transform.position, s = Size(a).Value + Size(b).Value;
                    if (a.gameObject != b.gameObject && (a is Collider2D) == (b is Collider2D) && (Trigger(a) || Trigger(b))
                        && Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now)
            {
                string kind = a is Collider2D ? "2D" : "";
                if (!touching.Contains((a, b))) Both(a, b, "OnTriggerEnter" + kind);
                Both(a, b, "OnTriggerStay" + kind);
            }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && a && b) Both(a, b, "OnTriggerExit" + (a is Collider2D ? "2D" : ""));
            touching = now;
        }

        static void Both(Component a, Component b, string name) { Send(a.gameObject, name, b); Send(b.gameObject, name, a); }

        /// <summary>Copies an object with its children and components into the scene.</summary>
        internal static GameObject Copy(GameObject source, Transform parent)
        {
            var g = new GameObject(parent is null ? source.name + "(Clone)" : source.name) { tag = source.tag, active = source.active };
            g.transform.SetParent(parent);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localScale = source.transform.localScale;
            g.transform.eulerAngles = source.transform.eulerAngles;
            foreach (var c in source.comps.Where(c => !(c is Transform)))
            {
                var k = c.Copy();
                k.gameObject = g; k.awoken = k.started = false;
                g.comps.Add(k);
            }
            foreach (var child in source.transform.children) Copy(child.gameObject, g.transform);
            return g;
        }

        static void Kill(Object o)
        {
            if (o.gone) return;
            o.gone = true;
            if (o is Component c) { c.gameObject.comps.Remove(c); if (c.awoken) Send(c, "OnDestroy"); }
            if (!(o is GameObject g)) return;
            foreach (var child in g.transform.children.ToArray()) Kill(child.gameObject);
            g.transform.parent = null;
            foreach (var k in g.comps) { k.gone = true; if (k.awoken) Send(k, "OnDestroy"); }
            objects.Remove(g);
        }

        // Every scene object but those kept is destroyed, then the scene's build method runs.
        static void Load()
        {
            var p = pending;
            pending = null;
            int i = p is int n ? n : scenes.FindIndex(s => s.name == (string)p);
            if (i < 0 || i >= scenes.Count)
            {
                Debug.LogError("Scene '" + p + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var o in objects.ToArray()) if (o.transform.parent is null && !o.kept && !o.asset) Kill(o);
            active = new Scene { name = scenes[i].name, buildIndex = i };
            scenes[i].build();
        }
    }
}
