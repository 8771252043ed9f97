// Stand-in for the Unity engine: the frame loop that the host drives, with the scene, coroutines,
// destruction and instantiation. The host calls Start, Step, Asset, AddResource, Press and Release.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<string> Log = Console.WriteLine;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly Dictionary<string, Object> Resources = new Dictionary<string, Object>();
        internal static string[] BuildList = new string[0];
        internal static Scene ActiveScene;
        internal static int FrameCount;
        internal static double Now;

        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static Action<Scene> layout;
        static List<MonoBehaviour> waiting;
        static int? sceneToLoad;

        class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public int Frame;
            public double Until;
        }

        public static IReadOnlyList<GameObject> SceneObjects => Objects;

        // Empties the world, reads the saved PlayerPrefs and opens the first scene of the build list.
        public static void Start(string[] buildList, Action<Scene> sceneLayout, int? seed = null)
        {
            foreach (GameObject o in Objects.ToList())
            {
                o.destroyed = true;
            }
            Objects.Clear();
            Resources.Clear();
            routines.Clear();
            doomed.Clear();
            BuildList = buildList;
            layout = sceneLayout;
            FrameCount = 0;
            Now = 0;
            Random.Generator = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
            AudioListener.volume = 1f;
            Input.Clear();
            PlayerPrefs.Load();
            LoadNow(0);
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        // Takes the object and its children out of the scene: a prefab that only Instantiate copies.
        public static GameObject Asset(GameObject prefab)
        {
            Objects.Remove(prefab);
            prefab.asset = true;
            foreach (Transform child in prefab.transform.children)
            {
                Asset(child.gameObject);
            }
            return prefab;
        }

        // opens a scene straight away, as the editor does
        public static void Open(string sceneName)
        {
            int index = Array.IndexOf(BuildList, sceneName);
            if (index < 0)
            {
                Log("no scene " + sceneName);
                return;
            }
            LoadNow(index);
        }

        public static void AddResource(string path, Object asset)
        {
            Resources[path] = asset;
        }

        public static void Press(string key)
        {
            Input.NextDown.Add(key);
        }

        public static void Release(string key)
        {
            Input.NextUp.Add(key);
        }

        static void Frame()
        {
            FrameCount++;
            Now += Time.deltaTime;
            Input.NextFrame();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.enabled && !b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame, just before Update, unlike Unity, where it
            // follows a fixed time step and may run zero or several times a frame; this loop also
            // has no LateUpdate pass, unlike Unity.
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour b in Behaviours())
                {
                    if (b.enabled && b.started && Live(b))
                    {
                        Call(b, message);
                    }
                }
            }
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r) || r.Frame >= FrameCount || Now < r.Until - 1e-6)
                {
                    continue;
                }
                if (!Live(r.Owner) || !Advance(r))
                {
                    routines.Remove(r);
                }
            }
            DestroyDoomed();
            if (sceneToLoad.HasValue)
            {
                int index = sceneToLoad.Value;
                sceneToLoad = null;
                LoadNow(index);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.activeInHierarchy;
        }

        static void Call(MonoBehaviour b, string message)
        {
            (Type, string) key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                // Only parameterless methods are found, and a Start that returns IEnumerator is
                // invoked without its body being run as a coroutine, unlike Unity, which runs such
                // a Start as one.
                method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                messages[key] = method;
            }
            if (method != null)
            {
                Invoke(b, method, null);
            }
        }

        internal static void Invoke(MonoBehaviour b, MethodInfo method, object[] arguments)
        {
            try
            {
                method.Invoke(b, arguments);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException, b.GetType().Name + "." + method.Name);
            }
        }

        static void LogException(Exception e, string where)
        {
            Log(e.GetType().Name + ": " + e.Message + " (in " + where + ")");
        }

        internal static object Convert(object value, Type type)
        {
            return type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        internal static void TryAwake(MonoBehaviour b)
        {
            if (waiting != null)
            {
                waiting.Add(b);
                return;
            }
            if (b.awoken || b.destroyed || b.gameObject.asset || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            b.awoken = true;
            Call(b, "Awake");
        }

        internal static void AwakeTree(GameObject o)
        {
            if (!o.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
            {
                TryAwake(b);
            }
            foreach (Transform child in o.transform.children.ToList())
            {
                AwakeTree(child.gameObject);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { Owner = owner, Body = body };
            if (Advance(r))
            {
                routines.Add(r);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            routines.RemoveAll(r => r.Owner == owner);
        }

        static bool Advance(Routine r)
        {
            try
            {
                if (!r.Body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                LogException(e, r.Owner.GetType().Name + " coroutine");
                return false;
            }
            r.Frame = FrameCount;
            // Any yielded value other than WaitForSeconds, such as a nested IEnumerator, waits
            // only one frame here, unlike Unity, which waits for a nested coroutine to finish.
            r.Until = r.Body.Current is WaitForSeconds wait ? Now + wait.seconds : 0;
            return true;
        }

        internal static void Destroy(Object obj)
        {
            if (obj)
            {
                doomed.Add(obj);
            }
        }

        internal static void Keep(Object target)
        {
            Transform t = (target as GameObject)?.transform ?? (target as Component)?.transform;
            while (t.parentTransform != null)
            {
                t = t.parentTransform;
            }
            t.gameObject.kept = true;
        }

        static void DestroyDoomed()
        {
            while (doomed.Count > 0)
            {
                Object obj = doomed[0];
                doomed.RemoveAt(0);
                if (obj is GameObject o)
                {
                    DestroyObject(o);
                }
                else if (obj is Component c && !c.destroyed)
                {
                    DestroyComponent(c);
                    c.owner.components.Remove(c);
                }
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b && b.awoken)
            {
                Call(b, "OnDestroy");
            }
            c.destroyed = true;
            routines.RemoveAll(r => r.Owner == c);
        }

        static void DestroyObject(GameObject o)
        {
            if (o.destroyed)
            {
                return;
            }
            foreach (Transform child in o.transform.children.ToList())
            {
                DestroyObject(child.gameObject);
            }
            foreach (Component c in o.components)
            {
                DestroyComponent(c);
            }
            o.destroyed = true;
            Objects.Remove(o);
            o.transform.parentTransform?.children.Remove(o.transform);
        }

        internal static void RequestScene(int index)
        {
            sceneToLoad = index;
        }

        static void LoadNow(int index)
        {
            foreach (GameObject o in Objects.Where(o => o.transform.parentTransform == null && !o.kept).ToList())
            {
                DestroyObject(o);
            }
            ActiveScene = new Scene(BuildList[index], index);
            waiting = new List<MonoBehaviour>();
            try
            {
                layout?.Invoke(ActiveScene);
            }
            finally
            {
                List<MonoBehaviour> laid = waiting;
                waiting = null;
                foreach (MonoBehaviour b in laid)
                {
                    TryAwake(b);
                }
            }
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (!source)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component from)
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position;
            clone.transform.rotation = rotation;
            AwakeTree(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name, false) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = clone;
            foreach (Component c in source.components)
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                copy.owner = clone;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                Transform childCopy = CloneTree(child.gameObject, map).transform;
                childCopy.parentTransform = clone.transform;
                clone.transform.children.Add(childCopy);
            }
            return clone;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (f.IsPublic || t.Assembly == typeof(Engine).Assembly))
                    {
                        f.SetValue(to, Map(f.GetValue(from), map));
                    }
                }
            }
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy))
            {
                return copy;
            }
            if (value is Array array)
            {
                Array copied = (Array)array.Clone();
                for (int i = 0; i < copied.Length; i++)
                {
                    copied.SetValue(Map(array.GetValue(i), map), i);
                }
                return copied;
            }
            // Other collections are returned as they are, so a List field of the clone shares the
            // original's list, unlike Unity, which gives each clone its own copy of a serialized
            // list.
            return value;
        }
    }
}
