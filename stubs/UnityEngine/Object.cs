// Stand-in of the Unity engine: Object (names, fake null, Instantiate, Destroy) and attributes. Plain replacement written from the program's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objName; }
            set { objName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only a GameObject or a Component can be copied here, because any other Object fails
            // the cast, while Unity can instantiate any Object, such as a ScriptableObject.
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            copy.transform.SetParentSilently(parent);
            copy.activeFlag = source.activeSelf;
            PlayerHost.RefreshActive(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name);
            go.activeFlag = false;
            go.processedActive = false;
            map[source] = go;
            Transform st = source.transform, dt = go.transform;
            map[st] = dt;
            dt.localPosition = st.localPosition;
            dt.localScale = st.localScale;
            dt.localEulerAngles = st.localEulerAngles;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component n = go.AddComponent(c.GetType());
                if (c is Behaviour b)
                {
                    ((Behaviour)n).enabledFlag = b.enabledFlag;
                }
                map[c] = n;
            }
            foreach (Transform child in st.children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.activeFlag = child.gameObject.activeSelf;
                cc.transform.SetParentSilently(dt);
            }
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Serialized(f))
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                    }
                }
            }
        }

        // Public or [SerializeField] fields of a type the engine keeps. Events are left out: the copy keeps its own
        // empty ones, as listeners added at run time are not copied.
        static bool Serialized(FieldInfo f)
        {
            Type t = f.FieldType;
            return (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                && (t.IsValueType || t == typeof(string) || t.IsArray || typeof(Object).IsAssignableFrom(t)
                || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o)
            {
                return map.TryGetValue(o, out Object m) ? m : o;
            }
            if (v is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    na.SetValue(CopyValue(a.GetValue(i), map), i);
                }
                return na;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l)
                {
                    nl.Add(CopyValue(e, map));
                }
                return nl;
            }
            return v;
        }

        public static void Destroy(Object obj)
        {
            if (!(obj is null))
            {
                PlayerHost.destroyQueue.Add(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject go)
            {
                PlayerHost.DestroyObject(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                PlayerHost.DestroyComponent(c);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // For an object that has a parent, this stub marks its root instead and logs nothing,
            // while Unity warns that it works only for root GameObjects.
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null)
            {
                Transform t = go.transform;
                while (t.parent != null)
                {
                    t = t.parent;
                }
                t.gameObject.dontDestroy = true;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
