// Stand-in for the Unity engine (UnityEngine): the base of every engine object, with Unity's
// null rule (a destroyed object equals null), Destroy, Instantiate and the object lookups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Engine objects take an id from a static counter and count as null once destroyed: the bool
    /// conversion, == and Equals all check the destroyed flag through Alive. Destroy hands the
    /// object to PlayerLoop, which destroys it once the frame's time reaches the due time, while
    /// DestroyImmediate destroys it at once. Instantiate copies a GameObject tree inside
    /// PlayerLoop.Wake, which holds back the Awake of scripts added while it runs, and then points
    /// fields that refer into the original tree at the matching copies.
    /// </summary>
    public class Object
    {
        static int nextId = 1;
        int id = nextId++;
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return id; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
        public override int GetHashCode() { return id; }

        internal static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

        public static implicit operator bool(Object o) { return Alive(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !Alive(a), bNull = !Alive(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (Alive(obj)) PlayerLoop.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (Alive(obj)) PlayerLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in GameObject.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }

        public static Object Instantiate(Object original)
        {
            return Clone(original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, t => { t.position = position; t.rotation = rotation; });
        }

        static Object Clone(Object original, Action<Transform> place)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject ?? (original as Component)?.gameObject;
            if (go == null)
            {
                Object copy = original is Material m ? new Material(m) : (Object)original.MemberwiseClone();
                copy.id = nextId++;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            PlayerLoop.Wake(() =>
            {
                GameObject root = CopyTree(go, null, map);
                root.name = go.name + "(Clone)";
                if (place != null) place(root.transform);
                return root;
            });
            return map[original];
        }

        static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            var to = new GameObject(from.name);
            map[from] = to;
            to.tag = from.tag;
            to.layer = from.layer;
            to.activeSelf_ = from.activeSelf;
            Transform ft = from.transform, tt = to.transform;
            map[ft] = tt;
            if (parent != null) tt.SetParentRaw(parent);
            tt.localPosition = parent == null ? ft.position : ft.localPosition;
            tt.localRotation = parent == null ? ft.rotation : ft.localRotation;
            tt.localScale = ft.localScale;
            var copies = new List<Component>();
            foreach (Component c in from.components)
            {
                if (c is Transform) continue;
                // Every field, private or not, keeps the original's value here, unlike Unity,
                // whose Instantiate copies only serialized fields and leaves the other fields of
                // the clone at their initial values.
                var copy = (Component)c.MemberwiseClone();
                copy.id = nextId++;
                copy.destroyed = false;
                copy.ResetForCopy(to);
                map[c] = copy;
                copies.Add(copy);
            }
            foreach (Component copy in copies) to.AttachComponent(copy);
            foreach (Transform child in ft.children.ToArray()) CopyTree(child.gameObject, tt, map);
            if (parent == null)
                foreach (Component copy in map.Values.OfType<Component>())
                    if (!(copy is Transform)) RemapFields(copy, map);
            return to;
        }

        // Fields pointing into the copied tree are pointed at the copies. Arrays, lists and
        // [Serializable] objects (to Unity's depth of 7) are copied too, as Unity's serialization does.
        static void RemapFields(object target, Dictionary<Object, Object> map, int depth = 0)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                if (t.Namespace == "UnityEngine") continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(target);
                    object remapped = Remap(value, map, depth);
                    if (!ReferenceEquals(value, remapped)) f.SetValue(target, remapped);
                }
            }
        }

        static readonly MethodInfo shallowCopy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static object Remap(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            Type type = value.GetType();
            if (value is Array array)
            {
                var copyArray = (Array)array.Clone();
                for (int i = 0; i < copyArray.Length; i++) copyArray.SetValue(Remap(copyArray.GetValue(i), map, depth), i);
                return copyArray;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) list.Add(Remap(item, map, depth));
                return list;
            }
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && depth < 7)
            {
                object copy = shallowCopy.Invoke(value, null);
                RemapFields(copy, map, depth + 1);
                return copy;
            }
            return value;
        }
    }
}
