// Stand-in for the Unity engine: the host's part. The example and the tests build a level, then step its frames here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static int frame;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // A template (a prefab) takes no part in the scene until Instantiate clones it in.
        public static GameObject Prefab(string name) => new GameObject(name) { template = true };

        // One frame of dt seconds.
        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            frame++;
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().Where(b => !b.started && b.enabled).ToList()).Count > 0)
                foreach (var b in fresh) { b.started = true; if (Send(b, "Start") is IEnumerator e) b.StartCoroutine(e); }
            // FixedUpdate is never sent and contacts are checked once a frame, unlike Unity's
            // fixed physics step.
            Contacts();
            Each("Update");
            foreach (var b in Behaviours())
            {
                foreach (var i in b.invokes.Where(i => i.time <= Time.time).ToList())
                {
                    b.invokes.Remove(i);
                    if (i.repeat > 0) b.invokes.Add((i.method, i.time + i.repeat, i.repeat));
                    Send(b, i.method);
                }
                foreach (var r in b.routines.Where(r => r.time <= Time.time && r.frame < frame).ToList()) { b.routines.Remove(r); b.StartCoroutine(r.routine); }
            }
            // Every enabled Animator gets OnAnimatorIK with layer 0 each frame; Unity sends it
            // only for layers whose IK pass is on.
            foreach (var a in Live().Select(g => g.GetComponent<Animator>()).Where(a => a != null && a.enabled).ToList()) a.gameObject.SendMessage("OnAnimatorIK", 0);
            Each("LateUpdate");
        }

        // Clears the scene for a new level.
        public static void Clear()
        {
            foreach (var g in GameObject.all.ToList()) Destroy(g);
            Time.time = 0;
            touching.Clear();
        }

        internal static bool Live(GameObject g) => !g.destroyed && !g.transform.root.gameObject.template && g.activeInHierarchy;
        internal static List<GameObject> Live() => GameObject.all.Where(Live).ToList();
        static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        static void Each(string method) { foreach (var b in Behaviours()) if (b.started && b.enabled) Send(b, method); }

        // Messages reach a MonoBehaviour's method of that name, whatever its access.
        internal static object Send(Component c, string method, params object[] args)
        {
            var m = c is MonoBehaviour ? c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            // A script's exception is not caught and ends the frame; Unity logs it and goes on.
            return m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        // Boxes of two objects that begin to overlap, one of them a trigger, tell both.
        static void Contacts()
        {
            var cols = Live().SelectMany(g => g.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    // Only OnTriggerEnter is sent and no Rigidbody is needed; Unity also requires
                    // one on either side and sends stay, exit and collision messages.
                    if (touching.Contains((a, b)) || !(a.isTrigger || b.isTrigger)) continue;
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
            touching = now;
        }

        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
        {
            var c = Copy(original, null);
            c.name += "(Clone)";
            if (position != null) { c.transform.position = position.Value; c.transform.rotation = rotation.Value; }
            if (Live(c)) foreach (var b in c.GetComponentsInChildren<MonoBehaviour>()) { Send(b, "Awake"); Send(b, "OnEnable"); }
            return c;
        }

        static GameObject Copy(GameObject o, Transform parent)
        {
            var c = new GameObject(o.name) { tag = o.tag, layer = o.layer };
            c.SetActive(o.activeSelf);
            c.transform.parent = parent;
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localRotation = o.transform.localRotation;
            c.components.AddRange(o.components.Skip(1).Select(k => k.Copy(c)));
            foreach (var child in o.transform.children) Copy(child.gameObject, c.transform);
            return c;
        }

        internal static void Destroy(Object o)
        {
            if (o is Component k) { k.gameObject.components.Remove(k); k.destroyed = true; return; }
            var g = (GameObject)o;
            if (g.destroyed) return;
            foreach (var t in g.transform.children.ToList()) Destroy(t.gameObject);
            bool live = Live(g);
            foreach (var c in g.components.ToList()) { if (live) { Send(c, "OnDisable"); Send(c, "OnDestroy"); } c.destroyed = true; }
            g.transform.parent?.children.Remove(g.transform);
            g.destroyed = true;
            GameObject.all.Remove(g);
        }
    }
}
