// Stand-in for the Unity engine (UnityEngine): the bridge to Android's Java classes. Each call is
// handed, by Java class name, to the stand-in that the native SDK's stub registered; the SDKs
// answer the game through AndroidJNIHost.UnitySendMessage, as Java's UnityPlayer.UnitySendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        internal readonly object handler;

        internal AndroidJavaObject(string className, object handler)
        {
            this.className = className;
            this.handler = handler;
        }

        // The Java class's name (for the SDK stand-ins that receive this object as an argument).
        public string JavaClassName { get { return className; } }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public const string UnityPlayer = "com.unity3d.player.UnityPlayer";
        public const string Activity = "com.unity3d.player.UnityPlayerActivity";

        static readonly Dictionary<string, object> handlers = new Dictionary<string, object>();

        // Host side (the SDK stubs): calls to the Java class javaClassName go to handler's public
        // methods of the same name (static ones when handler is a Type); GetStatic reads its public
        // fields and properties. UnityPlayer.currentActivity is an object of class Activity.
        public static void Register(string javaClassName, object handler) { handlers[javaClassName] = handler; }

        public AndroidJavaClass(string className) : base(className, handlers.TryGetValue(className, out object h) ? h : null) { }

        public void CallStatic(string methodName, params object[] args)
        {
            if (handler == null) { Debug.Log("AndroidJavaClass " + className + "." + methodName + ": no Java here, ignored"); return; }
            Type type = handler as Type ?? handler.GetType();
            object[] values = args ?? new object[0];
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && Fits(m.GetParameters(), values) && (m.IsStatic || !(handler is Type)));
            if (method == null) { Debug.LogError("AndroidJavaClass " + className + ": no method " + methodName + " for these arguments"); return; }
            try { method.Invoke(method.IsStatic ? null : handler, values); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
        }

        static bool Fits(ParameterInfo[] ps, object[] args)
        {
            if (ps.Length != args.Length) return false;
            for (int i = 0; i < ps.Length; i++)
                if (args[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(args[i])) return false;
            return true;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (handler == null)
            {
                if (className == UnityPlayer && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
                    return (T)(object)new AndroidJavaObject(Activity, handlers.TryGetValue(Activity, out object a) ? a : null);
                Debug.Log("AndroidJavaClass " + className + "." + fieldName + ": no Java here, default value");
                return default(T);
            }
            Type type = handler as Type ?? handler.GetType();
            object target = handler is Type ? null : handler;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
            FieldInfo field = type.GetField(fieldName, flags);
            PropertyInfo property = type.GetProperty(fieldName, flags);
            object value = field != null ? field.GetValue(target) : property?.GetValue(target);
            if (value is T t) return t;
            if (typeof(T) == typeof(AndroidJavaObject) && value != null) return (T)(object)new AndroidJavaObject(value.GetType().Name, value);
            return default(T);
        }
    }

    public static class AndroidJNIHost
    {
        static readonly List<string[]> queue = new List<string[]>();

        // As Java's UnityPlayer.UnitySendMessage: at the start of the next frame, SendMessage(method, arg)
        // on the active GameObject called objectName.
        public static void UnitySendMessage(string objectName, string method, string arg)
        {
            lock (queue) queue.Add(new[] { objectName, method, arg });
        }

        internal static void Deliver()
        {
            string[][] messages;
            lock (queue)
            {
                messages = queue.ToArray();
                queue.Clear();
            }
            foreach (string[] m in messages)
            {
                GameObject go = GameObject.Find(m[0]);
                if (go == null) Debug.Log("UnitySendMessage: object " + m[0] + " not found!");
                else go.SendMessage(m[1], m[2]);
            }
        }

        internal static void Clear() { lock (queue) queue.Clear(); }
    }
}
