// Stand-in for the Unity engine: the player loop, scenes, prefabs, Instantiate/Destroy and the host's controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>The host's handle on the engine: registers scenes and prefabs, loads scenes, runs frames, feeds input.</summary>
    public static class Engine
    {
        /// <summary>One re-entrant lock: Frame holds it for the whole frame; every engine mutator takes it too.</summary>
        public static readonly object Sync = new object();
        /// <summary>Addresses given to Application.OpenURL.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, (float length, Action<GameObject, float> sample)> states = new Dictionary<string, (float, Action<GameObject, float>)>();
        internal static double now;
        internal static int frameCount;

        static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
        static readonly List<(Object obj, double due)> toDestroy = new List<(Object, double)>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Action> posted = new List<Action>();
        static string sceneToLoad;
        // The thread that runs the frames; the engine's API refuses other threads, as Unity's does.
        static Thread mainThread;
        static long invokeCount;
        // True while a scene builder runs, and before the first scene or frame: no Awake until the world runs.
        static bool building = true;

        class Invocation { public MonoBehaviour target; public string method; public double due; public float repeat; public long order; }
        class Routine { public MonoBehaviour owner; public IEnumerator steps; public double wakeAt; public int frame; }

        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            lock (Sync)
                scenes[name] = (buildIndex, build);
        }

        /// <summary>Resources.Load(path) returns it; the prefab (and its children) leaves the scene: no Awake or Update ever.</summary>
        public static void RegisterPrefab(string path, Object prefab)
        {
            lock (Sync)
            {
                prefabs[path] = prefab;
                var go = prefab as GameObject ?? (prefab as Component)?.gameObject;
                if (go is not null)
                    go.prefab = true;
            }
        }

        /// <summary>An animation state: Animator.Play(name) runs it for length seconds, sampled each frame with the part played (0..1).</summary>
        public static void RegisterState(string name, float length, Action<GameObject, float> sample)
        {
            lock (Sync)
                states[name] = (length, sample);
        }

        /// <summary>Unloads (except DontDestroyOnLoad), builds the scene now, then Awake for its active objects.</summary>
        public static void LoadScene(string name)
        {
            lock (Sync)
                Load(name);
        }

        /// <summary>One frame: Start, Update, posted main-thread work, Invokes, coroutines, animators, LateUpdate, end-of-frame destroys, pending scene load.</summary>
        public static void Frame(float deltaTime)
        {
            lock (Sync)
            {
                if (building)
                {
                    building = false;
                    AwakeAll();
                }
                mainThread = Thread.CurrentThread;
                frameCount++;
                now += deltaTime;
                // The two are always equal in this stub. Unity scales Time.deltaTime by
                // Time.timeScale and leaves only unscaledDeltaTime unscaled.
                Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
                Input.NextFrame();
                foreach (var mb in Scripts())
                    if (Live(mb) && mb.enabled && !mb.started)
                    {
                        AwakeScript(mb);
                        mb.started = true;
                        Call(mb, "Start");
                    }
                foreach (var mb in Scripts())
                    if (Live(mb) && mb.enabled && mb.started)
                        Call(mb, "Update");
                foreach (var action in posted.ToArray())
                {
                    posted.Remove(action);
                    action();
                }
                RunInvokes();
                RunRoutines();
                foreach (var g in objects.ToArray())
                    if (g.InScene && g.activeInHierarchy)
                        foreach (var c in g.components.ToArray())
                            if (c is Animator animator && animator.enabled && !animator.destroyed)
                                animator.Sample(deltaTime);
                foreach (var mb in Scripts())
                    if (Live(mb) && mb.enabled && mb.started)
                        Call(mb, "LateUpdate");
                ApplyDestroys();
                if (sceneToLoad != null)
                    Load(sceneToLoad);
            }
        }

        /// <summary>For the next frame only: mouse button 0 down and one touch Began at (x, y).</summary>
        public static void Tap(float x, float y)
        {
            lock (Sync)
                Input.Queue(new UnityEngine.Touch { position = new Vector2(x, y), phase = TouchPhase.Began }, true);
        }

        /// <summary>For the next frame only: one touch in that phase at (x, y), no mouse button.</summary>
        public static void Touch(float x, float y, TouchPhase phase)
        {
            lock (Sync)
                Input.Queue(new UnityEngine.Touch { position = new Vector2(x, y), phase = phase }, false);
        }

        public static void SetScreen(int width, int height)
        {
            lock (Sync)
            {
                Screen.width = width;
                Screen.height = height;
            }
        }

        /// <summary>First live (scene or kept) object with that name, active or not.</summary>
        public static GameObject Find(string name)
        {
            lock (Sync)
                return objects.Find(g => g.name == name && g.InScene);
        }

        /// <summary>Forgets everything: objects, scenes, prefabs, animation states, PlayerPrefs, input, time, invokes, coroutines, urls.</summary>
        public static void Reset()
        {
            lock (Sync)
            {
                foreach (var g in objects)
                {
                    g.destroyed = true;
                    foreach (var c in g.components)
                        c.destroyed = true;
                }
                objects.Clear();
                scenes.Clear();
                prefabs.Clear();
                states.Clear();
                toDestroy.Clear();
                invokes.Clear();
                routines.Clear();
                posted.Clear();
                OpenedUrls.Clear();
                PlayerPrefs.Clear();
                Input.Clear();
                sceneToLoad = null;
                mainThread = Thread.CurrentThread;
                building = true;
                now = 0;
                frameCount = 0;
                Time.deltaTime = Time.unscaledDeltaTime = 0f;
                Screen.width = 1080;
                Screen.height = 1920;
                RenderSettings.skybox = null;
                Application.loadedLevel = -1;
                Application.loadedLevelName = "";
                Application.runInBackground = false;
            }
        }

        // --- scenes ---

        internal static void RequestLoad(string name)
        {
            lock (Sync)
            {
                if (scenes.ContainsKey(name))
                    sceneToLoad = name;
                else
                    Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            }
        }

        internal static void RequestLoad(int index)
        {
            lock (Sync)
            {
                foreach (var s in scenes)
                    if (s.Value.index == index)
                    {
                        sceneToLoad = s.Key;
                        return;
                    }
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
            }
        }

        static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out var scene))
                throw new ArgumentException("No scene registered as " + name);
            sceneToLoad = null;
            foreach (var g in objects)
                if (g.InScene && !g.Root.kept)
                    Kill(g);
            objects.RemoveAll(g => g.destroyed);
            Application.loadedLevel = scene.index;
            Application.loadedLevelName = name;
            building = true;
            try
            {
                scene.build();
            }
            finally
            {
                building = false;
            }
            AwakeAll();
        }

        internal static void Keep(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is null)
                return;
            lock (Sync)
            {
                if (go.transform.parentT is not null)
                    Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                else
                    go.kept = true;
            }
        }

        // --- messages ---

        static List<MonoBehaviour> Scripts()
        {
            var list = new List<MonoBehaviour>();
            foreach (var g in objects)
                if (g.InScene && g.activeInHierarchy)
                    foreach (var c in g.components)
                        if (c is MonoBehaviour mb)
                            list.Add(mb);
            return list;
        }

        static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.go.InScene && mb.go.activeInHierarchy;

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found))
                return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1)
                    {
                        found = m;
                        break;
                    }
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a message by name if the script has it; an exception is logged and the frame goes on, as in the engine.</summary>
        internal static void Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = Method(mb.GetType(), name);
            if (m == null)
                return;
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine("Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        internal static void AwakeScript(MonoBehaviour mb)
        {
            if (building || mb.awoken || mb.destroyed || !mb.go.InScene || !mb.go.activeInHierarchy)
                return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building || !go.InScene || !go.activeInHierarchy)
                return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb)
                    AwakeScript(mb);
            foreach (var child in go.transform.children.ToArray())
                AwakeTree(child.go);
        }

        static void AwakeAll()
        {
            foreach (var g in objects.ToArray())
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb)
                        AwakeScript(mb);
        }

        /// <summary>Runs the action on the main thread, in the next frame after the scripts' Update.</summary>
        internal static void Post(Action action)
        {
            lock (Sync)
                posted.Add(action);
        }

        internal static void MainThread(string member)
        {
            // Unity throws UnityException for such calls, not InvalidOperationException. This
            // check is skipped until a Frame or Reset has set mainThread.
            if (mainThread != null && Thread.CurrentThread != mainThread)
                throw new InvalidOperationException(member + " can only be called from the main thread.");
        }

        // --- Invoke and coroutines ---

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
        {
            MainThread("Invoke");
            lock (Sync)
            {
                if (Method(mb.GetType(), name) == null)
                    Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                else
                    invokes.Add(new Invocation { target = mb, method = name, due = now + time, repeat = repeat, order = invokeCount++ });
            }
        }

        static void RunInvokes()
        {
            var due = invokes.FindAll(i => i.due <= now + 1e-6);
            due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
            foreach (var i in due)
            {
                if (i.repeat > 0f && !i.target.destroyed)
                    i.due += i.repeat;
                else
                    invokes.Remove(i);
                if (!i.target.destroyed)
                    Call(i.target, i.method);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            lock (Sync)
            {
                if (!owner.go.activeInHierarchy)
                {
                    Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                    return;
                }
                var r = new Routine { owner = owner, steps = steps };
                if (Step(r))
                    routines.Add(r);
            }
        }

        static bool Step(Routine r)
        {
            r.frame = frameCount;
            try
            {
                if (!r.steps.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Exception in coroutine of " + r.owner.GetType().Name + ": " + e);
                return false;
            }
            // Anything yielded other than WaitForSeconds waits one frame in this stub. That
            // includes a nested IEnumerator, a Coroutine or WaitForEndOfFrame. Unity waits until a
            // nested coroutine finishes.
            r.wakeAt = r.steps.Current is WaitForSeconds wait ? now + wait.seconds : now;
            return true;
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToArray())
                if (r.owner.destroyed || !r.owner.go.activeInHierarchy)
                    routines.Remove(r);
                else if (r.frame < frameCount && r.wakeAt <= now + 1e-6 && !Step(r))
                    routines.Remove(r);
        }

        // --- Destroy ---

        internal static void Destroy(Object obj, float t = 0f)
        {
            if (obj is null)
                return;
            lock (Sync)
                toDestroy.Add((obj, now + t));
        }

        /// <summary>
        /// Marks the object, its components and its children destroyed without calling OnDisable or
        /// OnDestroy. Unity calls both, on scene unload and on Destroy.
        /// </summary>
        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components)
                c.destroyed = true;
            foreach (var child in g.transform.children)
                Kill(child.go);
        }

        static void ApplyDestroys()
        {
            var due = toDestroy.FindAll(d => d.due <= now + 1e-6);
            toDestroy.RemoveAll(d => d.due <= now + 1e-6);
            foreach (var (o, _) in due)
            {
                if (o.destroyed)
                    continue;
                if (o is GameObject g)
                {
                    g.transform.parentT?.children.Remove(g.transform);
                    Kill(g);
                }
                else if (o is Component c)
                {
                    // Destroying a Transform is skipped silently in this stub. Unity keeps the
                    // Transform too, but logs an error.
                    if (c is Transform)
                        continue;
                    c.go.components.Remove(c);
                    c.destroyed = true;
                }
                else
                    o.destroyed = true;
            }
            objects.RemoveAll(g => g.destroyed);
        }

        // --- Instantiate ---

        internal static T Instantiate<T>(T original, Vector3? position) where T : Object
        {
            if (original is null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            lock (Sync)
            {
                var source = original as GameObject ?? ((Component)(Object)original).gameObject;
                var map = new Dictionary<Object, Object>();
                var copy = CopyTree(source, null, map);
                copy.name = source.name + "(Clone)";
                copy.transform.localPosition = position ?? source.transform.position;
                foreach (var pair in map)
                    if (pair.Key is Component c && c is not Transform)
                        CopyFields(c, (Component)pair.Value, map);
                AwakeTree(copy);
                return (T)map[original];
            }
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform) { tag = source.tag, layer = source.layer, active = source.active };
            var tr = go.transform;
            tr.localPosition = source.transform.localPosition;
            tr.localScale = source.transform.localScale;
            if (parent is not null)
            {
                tr.parentT = parent;
                parent.children.Add(tr);
            }
            map[source] = go;
            map[source.transform] = tr;
            foreach (var c in source.components)
                if (c is not Transform)
                {
                    var made = (Component)Activator.CreateInstance(c.GetType(), true);
                    made.go = go;
                    go.components.Add(made);
                    map[c] = made;
                }
            foreach (var child in source.transform.children)
                CopyTree(child.go, tr, map);
            return go;
        }

        // Scripts: public and [SerializeField] fields; engine components: all their state but [NonSerialized].
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Copies every public or [SerializeField] field of a script, whatever its type, so a
            // Dictionary or a plain class instance ends up shared by reference. Unity does not
            // serialize a Dictionary, leaving such fields at their initializer. Unity also copies
            // [Serializable] class fields by value.
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Engine).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        // References into the original point at the copy's matching part; arrays and lists are copied.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case Array array:
                    var arrayCopy = (Array)array.Clone();
                    for (int i = 0; i < arrayCopy.Length; i++)
                        if (arrayCopy.GetValue(i) is Object element)
                            arrayCopy.SetValue(Remap(element, map), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var element in list)
                        listCopy.Add(Remap(element, map));
                    return listCopy;
                default:
                    return value;
            }
        }
    }
}
