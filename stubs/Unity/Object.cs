// Stand-in for the Unity engine, a host that can't run here: objects, components and transforms, plain.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        /// <summary>
        /// A destroyed object still compares unequal to null with ==, since only this conversion
        /// checks destroyed; Unity's == treats it as null.
        /// </summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;
        public static Object Instantiate(Object original) => Engine.Clone((GameObject)original, null, null);
        /// <summary>
        /// Only a GameObject can be cloned here; passing a component throws, where Unity clones its
        /// GameObject and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
        public static void Destroy(Object o) => Engine.Destroy(o);
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool template;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(transform = new Transform { gameObject = this });
            all.Add(this);
        }

        /// <summary>
        /// No OnEnable, OnDisable or first Awake is sent on a change, as Unity sends them.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        // A RectTransform takes the place of the plain Transform, as in the engine.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform t) components[0] = transform = t; else components.Add(c);
            if (Engine.Live(this)) { Engine.Send(c, "Awake"); Engine.Send(c, "OnEnable"); }
            return c;
        }

        public void SendMessage(string method, object value = null, SendMessageOptions options = 0) { foreach (var c in components.ToList()) Engine.Send(c, method, value); }
        public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
        public void BroadcastMessage(string method, object value = null, SendMessageOptions options = 0) { foreach (var t in GetComponentsInChildren<Transform>()) t.gameObject.SendMessage(method, value); }
        public void BroadcastMessage(string method, SendMessageOptions options) => BroadcastMessage(method, null, options);
        /// <summary>
        /// An undefined tag just finds nothing, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && Engine.Live(g)).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string method, object value = null, SendMessageOptions options = 0) => gameObject.SendMessage(method, value, options);
        /// <summary>
        /// The copy is shallow: references into the original hierarchy are not redirected to the
        /// clone as Unity's Instantiate does.
        /// </summary>
        internal virtual Component Copy(GameObject g) { var c = (Component)MemberwiseClone(); c.gameObject = g; return c; }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<(string method, float time, float repeat)> invokes = new List<(string, float, float)>();
        internal List<(IEnumerator routine, float time, int frame)> routines = new List<(IEnumerator, float, int)>();
        public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);
        public void InvokeRepeating(string method, float time, float repeatRate) => invokes.Add((method, Time.time + time, repeatRate));
        public void CancelInvoke(string method) => invokes.RemoveAll(i => i.method == method);
        public void StartCoroutine(string method) => StartCoroutine((IEnumerator)Engine.Send(this, method));
        public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) routines.Add((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0), Engine.frame)); }
        internal override Component Copy(GameObject g) { var c = (MonoBehaviour)base.Copy(g); c.started = false; c.invokes = new(); c.routines = new(); return c; }
    }

    public class ScriptableObject : Object { public static T CreateInstance<T>() where T : ScriptableObject, new() => new T(); }

    public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }

    // The game's prefabs are engine content: a load gives a blank placeholder template.
    public static class Resources { public static Object Load(string path) => Engine.Prefab(path); }

    public class Transform : Component
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent { get => _parent; set => SetParent(value); }
        public Transform root => _parent == null ? this : _parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            position = pos; rotation = rot;
        }

        public Vector3 position
        {
            // With no scale kept, world position comes from the parents' positions and rotations
            // only.
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
    }

    public class RectTransform : Transform { }
}
