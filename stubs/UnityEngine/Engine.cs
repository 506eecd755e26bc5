// Stand-in for Unity: the player loop that Unity runs for the scripts. Engine is the one class of members
// that only the host and the tests use: scenes, frames, input, and the reset between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float repeat; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public int frame; public double until; }

        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Component> bodies = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static List<Action> later = new List<Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int pendingScene = -1;
        static bool building;

        internal static int loaded = -1, frameCount;
        internal static double time, fixedTime;
        internal static float deltaTime;
        internal static bool inFixed;

        public static string prefsFile;
        public static bool quit;
        public static ShowResult adResult = ShowResult.Finished;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition, acceleration;
        public static bool mouseHeld;
        internal static bool mouseWasHeld;

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null)
                    DestroyNow(go);
            objects.Clear(); scripts.Clear(); bodies.Clear(); invokes.Clear(); routines.Clear();
            doomed.Clear(); loads.Clear(); later.Clear(); scenes.Clear(); keysDown.Clear(); axes.Clear();
            Physics.contacts.Clear();
            pendingScene = loaded = -1;
            frameCount = 0;
            time = fixedTime = 0;
            deltaTime = 0;
            Time.timeScale = 1;
            touches = new Touch[0];
            mousePosition = acceleration = Vector3.zero;
            mouseHeld = mouseWasHeld = quit = false;
            Screen.width = 1920;
            Screen.height = 1080;
            PlayerPrefs.values.Clear();
            prefsFile = null;
            AudioListener.volume = 1;
            AudioListener.pause = false;
            Advertisement.isShowing = false;
            adResult = ShowResult.Finished;
            GUI.skin = null;
        }

        // ---- scenes

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
        public static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
        public static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : ""; }

        internal static int Request(int index, bool async)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene " + index + " couldn't be loaded because it has not been added to the build settings");
                return -1;
            }
            if (!async)
                pendingScene = index;
            return index;
        }

        internal static AsyncOperation RequestAsync(int index)
        {
            AsyncOperation op = new AsyncOperation { scene = Request(index, true) };
            if (op.scene >= 0)
                loads.Add(op);
            return op;
        }

        public static void Load(int index)
        {
            pendingScene = -1;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keep)
                    DestroyNow(go);
            loaded = index;
            int first = objects.Count;
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            AwakePass(objects.Skip(first).ToArray());
        }

        public static GameObject[] SceneObjects() { return objects.ToArray(); }

        public static void Prefab(GameObject go)
        {
            go.prefab = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                scripts.Remove(c as MonoBehaviour);
                bodies.Remove(c);
            }
            foreach (Transform child in go.transform)
                Prefab(child.gameObject);
        }

        // ---- frames

        public static void Later(Action action) { later.Add(action); }

        public static void Frame()
        {
            frameCount++;
            // Every frame lasts exactly 1/60 s scaled by Time.timeScale, where Unity measures the
            // real frame time; at timeScale 0.5, deltaTime is 1/120, so 120 frames pass one second
            // of time.
            deltaTime = Time.timeScale / 60f;
            time += deltaTime;
            List<Action> now = later;
            later = new List<Action>();
            foreach (Action a in now)
                Guard(a);
            foreach (MonoBehaviour mb in scripts.ToArray())
                if (Ready(mb, false))
                {
                    mb.started = true;
                    Send(mb, "Start", null);
                }
            while (fixedTime + Time.fixedDeltaTime <= time + 1e-9)
            {
                fixedTime += Time.fixedDeltaTime;
                inFixed = true;
                SendAll("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                inFixed = false;
            }
            SendAll("Update");
            RunInvokes();
            RunRoutines();
            SendAll("LateUpdate");
            SendAll("OnGUI");
            foreach (GameObject go in doomed.ToArray())
                DestroyNow(go);
            doomed.Clear();
            foreach (AsyncOperation op in loads.ToArray())
            {
                // Progress here climbs 0.03 a frame whatever the scene, where Unity's follows the
                // real loading; it reaches the 0.9 cap after about 30 frames, and only then, and
                // only with allowSceneActivation set, does the scene load.
                op.progress = Math.Min(0.9f, op.progress + 0.03f);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    loads.Remove(op);
                    Load(op.scene);
                    op.progress = 1;
                    op.isDone = true;
                }
            }
            if (pendingScene >= 0)
                Load(pendingScene);
            keysDown.Clear();
            mouseWasHeld = mouseHeld;
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !quit; i++)
                Frame();
        }

        static bool Ready(MonoBehaviour mb, bool started)
        {
            return !mb.destroyed && mb.awoken && mb.started == started && mb.on && mb.go.activeInHierarchy;
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour mb in scripts.ToArray())
                if (Ready(mb, true))
                    Send(mb, message, null);
        }

        // ---- messages

        static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                        .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                methods[key] = found;
            }
            return found;
        }

        internal static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null)
                return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Send(MonoBehaviour mb, string name, object arg)
        {
            if (!mb.destroyed)
                Call(mb, name, arg);
        }

        internal static void SendToObject(GameObject go, string name, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
                    Send((MonoBehaviour)c, name, arg);
        }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Report(e); }
        }

        static void Report(Exception e)
        {
            // An exception goes to standard output as one line of type, message and first stack
            // frame, where Unity logs the whole exception to its console.
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        // ---- invokes and coroutines

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = time + delay, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.owner.destroyed)
                    invokes.Remove(i);
                else if (time + 1e-9 >= i.due && invokes.Contains(i))
                {
                    if (i.repeat > 0)
                        i.due += i.repeat;
                    else
                        invokes.Remove(i);
                    Send(i.owner, i.method, null);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            // On an inactive object this returns null and logs nothing, where Unity logs an error.
            if (body == null || !owner.go.activeInHierarchy)
                return null;
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            // Only WaitForSeconds, in scaled time, and an unfinished AsyncOperation hold a routine
            // back; any other yielded value, a Coroutine included, resumes it on the next frame,
            // where Unity waits for a yielded Coroutine to finish.
            r.wait = r.body.Current;
            r.frame = frameCount;
            if (r.wait is WaitForSeconds)
                r.until = time + ((WaitForSeconds)r.wait).seconds;
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.go.activeInHierarchy)
                    routines.Remove(r);
                else if (r.frame < frameCount && routines.Contains(r)
                    && (!(r.wait is WaitForSeconds) || time + 1e-9 >= r.until)
                    && (!(r.wait is AsyncOperation) || ((AsyncOperation)r.wait).isDone))
                    Step(r);
            }
        }

        // ---- objects

        internal static Component AddComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (go.prefab)
                return c;
            if (c is Rigidbody || c is Collider)
                bodies.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                scripts.Add(mb);
                if (!building && go.activeInHierarchy)
                    Wake(mb);
            }
            return c;
        }

        static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Send(mb, "Awake", null);
            if (mb.on && mb.go.activeInHierarchy)
                Send(mb, "OnEnable", null);
        }

        static void AwakePass(IEnumerable<GameObject> created)
        {
            foreach (GameObject go in created)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour && !((MonoBehaviour)c).awoken && !go.destroyed && go.activeInHierarchy)
                        Wake((MonoBehaviour)c);
        }

        static List<GameObject> Tree(GameObject root, bool activeOnly = false)
        {
            List<GameObject> all = new List<GameObject> { root };
            for (int i = 0; i < all.Count; i++)
                foreach (Transform child in all[i].transform)
                    if (!activeOnly || child.gameObject.self)
                        all.Add(child.gameObject);
            return all;
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.on == value)
                return;
            b.on = value;
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb != null && mb.awoken && !building && mb.go.activeInHierarchy)
                Send(mb, value ? "OnEnable" : "OnDisable", null);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            bool was = go.activeInHierarchy;
            go.self = value;
            if (building || go.prefab || was == go.activeInHierarchy)
                return;
            foreach (GameObject o in Tree(go, true))
            {
                foreach (Component c in o.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed)
                        continue;
                    if (value && !mb.awoken)
                        Wake(mb);
                    else if (mb.awoken && mb.on)
                        Send(mb, value ? "OnEnable" : "OnDisable", null);
                    if (!value)
                        routines.RemoveAll(r => r.owner == mb);
                }
            }
        }

        internal static void Destroy(Object obj, bool immediate)
        {
            if (!Object.Alive(obj))
                return;
            GameObject go = (GameObject)obj;
            if (immediate)
                DestroyNow(go);
            else if (!doomed.Contains(go))
                doomed.Add(go);
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
                return;
            List<GameObject> tree = Tree(go);
            List<MonoBehaviour> dying = tree.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(mb => mb.awoken).ToList();
            foreach (MonoBehaviour mb in dying)
                if (mb.on && mb.go.activeInHierarchy)
                    Send(mb, "OnDisable", null);
            foreach (MonoBehaviour mb in dying)
                Send(mb, "OnDestroy", null);
            go.transform.SetParent(null, false);
            foreach (GameObject o in tree)
                MarkDestroyed(o);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                scripts.Remove(c as MonoBehaviour);
                bodies.Remove(c);
            }
        }

        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try { copy = CloneTree(source, null, map); }
            finally { building = wasBuilding; }
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (!building)
                AwakePass(Tree(copy));
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.self = source.self;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
                if (!(c is Transform))
                    map[c] = AddComponent(copy, c.GetType());
            foreach (Transform child in source.transform)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour)
                ((Behaviour)to).on = ((Behaviour)from).on;
            // Every instance field is copied, private and non-serialized ones too, where Unity's
            // Instantiate copies only serialized fields; references to objects inside the cloned
            // tree are pointed at their copies, as in Unity.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    Object reference = value as Object;
                    if (!ReferenceEquals(reference, null) && map.ContainsKey(reference))
                        value = map[reference];
                    f.SetValue(to, value);
                }
        }

        // ---- player prefs file

        public static void LoadPrefs(string file)
        {
            prefsFile = file;
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] part = line.Split('\t');
                if (part.Length == 3)
                    PlayerPrefs.values[part[0]] = part[1] == "int" ? int.Parse(part[2]) : part[1] == "float" ? (object)float.Parse(part[2], System.Globalization.CultureInfo.InvariantCulture) : part[2];
            }
        }

        public static IEnumerable<KeyValuePair<string, object>> Prefs() { return PlayerPrefs.values.OrderBy(p => p.Key); }

        internal static void SavePrefs()
        {
            if (prefsFile != null)
                File.WriteAllLines(prefsFile, Prefs().Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t"
                    + Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
