// Unity 引擎的替身（UnityEngine 命名空间）：对象、组件、MonoBehaviour、协程和帧循环。
// 美术和声音不随游戏发布：Resources.Load 返回以路径命名的空白占位。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroys at once, children first, and detaches from the parent, unlike Unity, which
        /// defers destruction to the end of the frame. A component passed here is only flagged, not
        /// removed from its GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
                go.transform.parent = null;
                foreach (Component c in go.components) c.destroyed = true;
                FrameLoop.objects.Remove(go);
            }
            if (obj != null) obj.destroyed = true;
        }

        /// <summary>所有活动的对象里带 T 组件的，按创建先后</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return FrameLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("GameObject") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            FrameLoop.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>预制体替身：MonoBehaviour 里仍为空的公开 GameObject/Transform/组件字段各得一个以字段命名的子对象</summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (f.GetValue(mb) != null) continue;
                    if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType))
                    {
                        GameObject child = new GameObject(f.Name);
                        child.transform.parent = transform;
                        if (f.FieldType == typeof(GameObject)) f.SetValue(mb, child);
                        else if (f.FieldType == typeof(Transform)) f.SetValue(mb, child.transform);
                        else f.SetValue(mb, child.AddComponent(f.FieldType));
                    }
                }
                FrameLoop.behaviours.Add(mb);
                FrameLoop.Call(mb, "Awake");
            }
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        private Transform mParent;
        internal readonly List<Transform> children = new List<Transform>();
        public int childCount => children.Count;
        public Transform GetChild(int index) { return children[index]; }

        public Transform parent
        {
            get { return mParent; }
            set
            {
                mParent?.children.Remove(this);
                mParent = value;
                mParent?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float resumeAt;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { routine = routine, owner = this };
            FrameLoop.Step(co);
            return co;
        }

        public void StopCoroutine(Coroutine co) { FrameLoop.coroutines.Remove(co); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>帧循环：一次调用跑一帧（Start 一次、Update、到点的协程），时间前进 deltaTime</summary>
    public static class FrameLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.destroyed) { behaviours.Remove(mb); continue; }
                if (!mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                if (!mb.started) { mb.started = true; Call(mb, "Start"); }
                Call(mb, "Update");
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                // Coroutines stop here only when their owner is destroyed, unlike Unity, which
                // also stops them when the owner's GameObject is deactivated.
                if (co.owner.destroyed) coroutines.Remove(co);
                else if (Time.time >= co.resumeAt && coroutines.Remove(co)) Step(co);
            }
        }

        /// <summary>清空所有对象、协程和时间（测试之间用）</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            Time.time = 0;
        }

        internal static void Step(Coroutine co)
        {
            if (!co.routine.MoveNext()) return;
            // A null yield waits 0.0001 s here, so a frame with a smaller deltaTime does not
            // resume it, unlike Unity, which resumes it on the next frame.
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time + 0.0001f;
            coroutines.Add(co);
        }

        internal static void Call(MonoBehaviour mb, string method)
        {
            for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m != null) { m.Invoke(mb, null); return; }
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("[Error] " + message); }
    }

    public static class Application
    {
        /// <summary>Quit 被调用过：宿主据此结束</summary>
        public static bool isQuit;
        /// <summary>
        /// Settable here, unlike Unity, where persistentDataPath is read-only.
        /// </summary>
        public static string persistentDataPath { get; set; } =
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "HotILRuntime");
        public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        /// <summary>
        /// Quit only prints and sets isQuit, and OpenURL only prints, whereas Unity closes the
        /// player and opens the address.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); isQuit = true; }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// A plain in-memory string here, not the system clipboard that Unity reads and writes.
        /// </summary>
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class Resources
    {
        /// <summary>空白占位，以路径命名</summary>
        public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        private float mVolume = 1;
        public AudioClip clip;
        public bool loop;
        public float volume { get { return mVolume; } set { mVolume = value; Console.WriteLine(name + ": volume " + value); } }

        public void Play() { Console.WriteLine(name + ": plays " + clip + " at volume " + volume); }
        public void PlayOneShot(AudioClip c, float volumeScale) { Console.WriteLine(name + ": plays " + c + " at volume " + volumeScale); }
    }
}
