// Stand-in for the Unity engine's UnityEngine.Object.Instantiate cloning: copies a GameObject tree and its components' serialized fields, pointing references inside the tree at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly object Skip = new object();

        internal static Dictionary<Object, Object> CloneTree(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(new IdentityComparer());
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            CloneNode(original, null, map, pairs);
            foreach (KeyValuePair<Component, Component> pair in pairs) CopyFields(pair.Key, pair.Value, map);
            return map;
        }

        static void CloneNode(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name);
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.SetActiveNoNotify(src.activeSelf);
            map[src] = dst;
            Transform st = src.transform, dt = dst.transform;
            map[st] = dt;
            if (parent != null) dt.SetParentNoNotify(parent, false);
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || !Object.IsAlive(c)) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = dst;
                dst.components.Add(copy);
                MonoBehaviour mb = copy as MonoBehaviour;
                if (mb != null) Engine.Register(mb);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in st.children) CloneNode(child.gameObject, dt, map, pairs);
        }

        // Behaviours of the new tree that are active wake up: Awake, then OnEnable.
        internal static void Awaken(GameObject root)
        {
            foreach (GameObject go in root.Subtree())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.destroyed && go.activeInHierarchy) mb.Activate();
                }
            }
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (f.IsInitOnly && !engineType) continue;
                    if (!engineType && !IsSerializedField(f)) continue;
                    object v = CopyValue(f.GetValue(src), f.FieldType, map, engineType, 0);
                    if (!ReferenceEquals(v, Skip)) f.SetValue(dst, v);
                }
            }
            MonoBehaviour script = src as MonoBehaviour;
            if (script != null) ((Behaviour)dst).SetEnabledNoNotify(script.enabled);
        }

        static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsAbstract || t.IsInterface || t.IsPointer || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        // Engine objects in the tree map to their clones; lists, arrays and serializable classes are copied deeply.
        static object CopyValue(object v, Type declared, Dictionary<Object, Object> map, bool engineType, int depth)
        {
            if (v == null) return null;
            Object uo = v as Object;
            if (uo != null)
            {
                Object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : uo;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            // This stub stops copying nested values at a shallower depth than Unity's serializer,
            // whose limit is ten levels; anything deeper is left at its default.
            if (depth > 7) return Skip;
            Array arr = v as Array;
            if (arr != null)
            {
                if (arr.Rank != 1) return engineType ? arr.Clone() : Skip;
                Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    object e = CopyValue(arr.GetValue(i), t.GetElementType(), map, engineType, depth + 1);
                    if (!ReferenceEquals(e, Skip)) copy.SetValue(e, i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v)
                {
                    object c = CopyValue(e, t.GetGenericArguments()[0], map, engineType, depth + 1);
                    list.Add(ReferenceEquals(c, Skip) ? null : c);
                }
                return list;
            }
            if (engineType) return v;
            if (!IsSerializableType(t)) return Skip;
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return v;
            object obj;
            try { obj = Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { obj = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
            for (Type bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(Declared))
                {
                    if (f.IsInitOnly || !IsSerializedField(f)) continue;
                    object fv = CopyValue(f.GetValue(v), f.FieldType, map, false, depth + 1);
                    if (!ReferenceEquals(fv, Skip)) f.SetValue(obj, fv);
                }
            return obj;
        }

        sealed class IdentityComparer : IEqualityComparer<Object>
        {
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }
    }
}
