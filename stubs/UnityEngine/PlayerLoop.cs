// Stand-in for the Unity engine (UnityEngine): the player loop. The host (the console Player or a
// test) drives the game through this class: each Frame() runs the game's messages, coroutines,
// invokes and destructions in Unity's order. It is not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Static lists hold the state that one Frame() works through. Scripts join behaviours when
    /// they are added; inside Wake a counter holds their Awake in sleeping until the outermost
    /// build returns. Each coroutine is stepped once when it starts, then resumed after Update or
    /// at the end of the frame once its wait is over. Invokes run in order of due time, and doomed
    /// objects are destroyed after the end-of-frame coroutines. Messages are found by reflection
    /// and cached by type, name and argument type. Reset destroys every root object and clears all
    /// of this state.
    /// </summary>
    public static class PlayerLoop
    {
        public const float FrameSeconds = 1f / 30f;

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly List<MonoBehaviour> sleeping = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> messages = new Dictionary<(Type, string, Type), MethodInfo>();
        static int building;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time, repeat;
        }

        // ---- host API ----

        public static void Frame()
        {
            Time.BeginFrame(FrameSeconds);
            Application.AdvanceLoads();
            AndroidJNIHost.Deliver();
            RunStarts();
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f && Time.fixedDeltaTime > 0f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.inFixed = true;
                Broadcast("FixedUpdate", true);
                Physics.Step(Time.fixedDeltaTime);
                Time.inFixed = false;
            }
            RunStarts();
            Broadcast("Update", true);
            ResumeCoroutines(WaitKind.Frame);
            RunInvokes();
            // No OnGUI step or rendering follows, unlike Unity, which calls OnGUI on scripts after
            // LateUpdate in each frame.
            Broadcast("LateUpdate", true);
            ResumeCoroutines(WaitKind.EndOfFrame);
            DestroyDue();
            Application.FinishFrame();
            Input.EndFrame();
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                Frame();
            }
            return done();
        }

        // Runs build with the Awake/OnEnable of the components it adds held back until it returns,
        // as a scene load does: fields set by build are in place when Awake runs.
        public static void Build(Action build) { Wake(() => { build(); return 0; }); }

        // Loads a scene at once (Application.LoadLevel waits for the end of the frame).
        public static void LoadScene(string name) { Application.Load(name); }

        // Sends OnApplicationPause(paused) to every active script, as Unity does when the app goes to the background.
        public static void ApplicationPause(bool paused) { Broadcast("OnApplicationPause", false, paused); }

        public static void Reset()
        {
            foreach (GameObject go in GameObject.AllObjects())
                if (go.transform.parent == null) DestroyNow(go);
            foreach (GameObject go in GameObject.AllObjects())
            {
                // made by an OnDestroy during the reset: gone without messages
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
                GameObject.Forget(go);
            }
            foreach (KeyValuePair<Object, float> d in doomed.ToArray()) d.Key.destroyed = true;
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            doomed.Clear();
            sleeping.Clear();
            building = 0;
            Resources.Clear();
            Application.Clear();
            Time.Reset();
            Input.Reset();
            Debug.Clear();
            AndroidJNIHost.Clear();
        }

        // ---- messages ----

        internal static MethodInfo FindMessage(Type type, string name, object arg)
        {
            var key = (type, name, arg?.GetType());
            if (messages.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))))
                        if (found == null || ps.Length == (arg == null ? 0 : 1)) found = m;
                }
            messages[key] = found;
            return found;
        }

        internal static object Call(MonoBehaviour mb, string name, object arg, bool reportMissing)
        {
            MethodInfo m = FindMessage(mb.GetType(), name, arg);
            if (m == null)
            {
                if (reportMissing) Debug.LogError("Trying to call " + name + " on " + mb.GetType().Name + ", which has no such method.");
                return null;
            }
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        static void Broadcast(string message, bool startedOnly, object arg = null)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.isActiveAndEnabled && (!startedOnly || mb.started) && FindMessage(mb.GetType(), message, arg) != null)
                    Call(mb, message, arg, false);
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.awoken && !mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    if (Call(mb, "Start", null, false) is IEnumerator routine) StartCoroutine(mb, routine, "Start");
                }
        }

        // ---- life cycle ----

        internal static T Wake<T>(Func<T> build)
        {
            building++;
            T result;
            try { result = build(); }
            finally { building--; }
            if (building == 0)
            {
                MonoBehaviour[] woken = sleeping.ToArray();
                sleeping.Clear();
                foreach (MonoBehaviour mb in woken)
                    if (!mb.destroyed && !mb.awoken && mb.gameObject.activeInHierarchy) Awaken(mb);
            }
            return result;
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (building > 0) sleeping.Add(mb);
                else if (mb.gameObject.activeInHierarchy) Awaken(mb);
            }
        }

        static void Awaken(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake", null, false);
            if (!mb.destroyed && mb.isActiveAndEnabled) Notify(mb, true);
        }

        // OnEnable and OnDisable alternate, as in Unity (a script disabled in its Awake gets neither).
        static void Notify(MonoBehaviour mb, bool enable)
        {
            if (mb.enableSent == enable) return;
            mb.enableSent = enable;
            Call(mb, enable ? "OnEnable" : "OnDisable", null, false);
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (b is MonoBehaviour mb && mb.awoken) Notify(mb, enabled);
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed) continue;
                if (c is MonoBehaviour mb)
                {
                    if (active && !mb.awoken) { if (building == 0) Awaken(mb); else if (!sleeping.Contains(mb)) sleeping.Add(mb); }
                    else if (mb.awoken && mb.enabled) Notify(mb, active);
                    if (!active) StopCoroutines(mb, co => true);
                }
                else if (c is AudioSource audio)
                {
                    if (!active) audio.Stop();
                    else if (audio.playOnAwake && audio.clip != null) audio.Play();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
        }

        internal static void ScheduleDestroy(Object obj, float time)
        {
            if (!doomed.Any(d => ReferenceEquals(d.Key, obj))) doomed.Add(new KeyValuePair<Object, float>(obj, time));
        }

        static void DestroyDue()
        {
            foreach (KeyValuePair<Object, float> d in doomed.ToArray())
                if (d.Value <= Time.time + 1e-5f)
                {
                    doomed.Remove(d);
                    DestroyNow(d.Key);
                }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                Transform[] tree = go.transform.GetComponentsInChildren<Transform>(true);
                foreach (MonoBehaviour mb in tree.SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>().ToArray())
                    Notify(mb, false);
                foreach (MonoBehaviour mb in tree.SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>().ToArray())
                    if (mb.awoken) Call(mb, "OnDestroy", null, false);
                go.transform.SetParentRaw(null);
                foreach (Transform t in tree)
                {
                    foreach (Component c in t.gameObject.components) Forget(c);
                    t.gameObject.destroyed = true;
                    GameObject.Forget(t.gameObject);
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
                if (c is MonoBehaviour mb)
                {
                    Notify(mb, false);
                    if (mb.awoken) Call(mb, "OnDestroy", null, false);
                }
                c.gameObject.components.Remove(c);
                Forget(c);
            }
            else obj.destroyed = true;
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is AudioSource audio) audio.Stop();
            if (c is MonoBehaviour mb)
            {
                behaviours.Remove(mb);
                StopCoroutines(mb, co => true);
                invokes.RemoveAll(i => i.owner == mb);
            }
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { owner = mb, method = method, time = Time.time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(i => i.owner == mb && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour mb, string method) { return invokes.Any(i => i.owner == mb && i.method == method); }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.OrderBy(i => i.time).ToArray())
            {
                if (i.time > Time.time + 1e-5f || !invokes.Contains(i) || i.owner.destroyed) continue;
                if (i.repeat > 0f) i.time += i.repeat;
                else invokes.Remove(i);
                Call(i.owner, i.method, null, true);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, routine = routine, methodName = methodName };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == mb && which(c)).ToArray())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        static void Step(Coroutine co)
        {
            object current;
            try
            {
                if (co.done || !co.routine.MoveNext()) { Finish(co); return; }
                current = co.routine.Current;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(co);
                return;
            }
            co.waitFor = null;
            co.kind = WaitKind.Frame;
            co.readyFrame = Time.frameCount + 1;
            co.readyTime = 0f;
            if (current is WaitForSeconds ws) co.readyTime = Time.time + ws.seconds;
            else if (current is WaitForEndOfFrame) { co.kind = WaitKind.EndOfFrame; co.readyFrame = Time.frameCount; }
            else if (current is IEnumerator nested) co.waitFor = StartCoroutine(co.owner, nested, null) ?? (object)new Coroutine { done = true };
            else if (current is Coroutine || current is AsyncOperation || current is WWW) co.waitFor = current;
            if (co.waitFor != null) co.readyFrame = Time.frameCount;
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            foreach (Coroutine waiting in coroutines.Where(c => c.waitFor == co).ToArray()) Step(waiting);
        }

        static bool Ready(Coroutine co)
        {
            if (Time.frameCount < co.readyFrame || Time.time + 1e-5f < co.readyTime) return false;
            switch (co.waitFor)
            {
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                case WWW www: return www.isDone;
                default: return true;
            }
        }

        static void ResumeCoroutines(WaitKind kind)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && co.kind == kind && coroutines.Contains(co) && Ready(co)) Step(co);
        }
    }

    internal enum WaitKind { Frame, EndOfFrame }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal WaitKind kind;
        internal object waitFor;
        internal int readyFrame;
        internal float readyTime;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
