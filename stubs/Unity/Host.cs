// Stand-in for the Unity engine: time, screen, console, input that the host sets, animation and sound, and the types the scripts only hold.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time { public static float time, deltaTime; }
    public static class Screen { public static int width = 1280, height = 720; }
    public static class Application { public static int targetFrameRate; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    // The host sets the pointer, the keys, the pad's axes and buttons.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<string> buttons = new HashSet<string>();
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// GetAxis gives the stored value unsmoothed, like GetAxisRaw, and 0 for an unknown axis,
        /// where Unity throws.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        /// <summary>
        /// Only button 0 can be held here.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
    }

    // Parameters, the state last played, IK goals and layer weights, stored.
    public class Animator : Behaviour
    {
        Dictionary<string, object> values = new Dictionary<string, object>();
        public string state;
        T Get<T>(string key) => values.TryGetValue(key, out var v) ? (T)v : default;
        public void SetBool(string name, bool value) => values["b" + name] = value;
        public bool GetBool(string name) => Get<bool>("b" + name);
        public void SetFloat(string name, float value) => values["f" + name] = value;
        public float GetFloat(string name) => Get<float>("f" + name);
        /// <summary>
        /// Play only records the state name; nothing is animated.
        /// </summary>
        public void Play(string stateName) => state = stateName;
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => values["p" + goal] = goalPosition;
        public Vector3 GetIKPosition(AvatarIKGoal goal) => Get<Vector3>("p" + goal);
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => values["w" + goal] = value;
        public float GetIKPositionWeight(AvatarIKGoal goal) => Get<float>("w" + goal);
        public void SetLayerWeight(int layerIndex, float weight) => values["l" + layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => Get<float>("l" + layerIndex);
        internal override Component Copy(GameObject g) { var a = (Animator)base.Copy(g); a.values = new Dictionary<string, object>(values); return a; }
    }

    /// <summary>
    /// isPlaying stays true once set, as no clip plays out; in Unity it goes false when the clip
    /// ends.
    /// </summary>
    public class AudioSource : Behaviour { public bool isPlaying; public void Play() => isPlaying = true; }

    public class AudioClip : Object { }
    public class AnimationClip : Object { }
    public class Sprite : Object { }
    public class AnimationCurve { }
    public class Gradient { }
    public struct Color { }
    public enum KeyCode { None, Space }
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour { }
    public class Text : Behaviour { }
    public class Image : Behaviour { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { public bool isStopped; public void Resume() => isStopped = false; }
}
