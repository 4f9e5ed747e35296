// Part of the UnityEngine.Object stand-in: the copying behind Instantiate. The whole hierarchy is
// copied with every component. Engine components copy all their fields; scripts copy the fields
// the engine serializes (public or [SerializeField], of a serializable type), the rest keep the
// new instance's initial values. Arrays, List<> and [Serializable] classes are copied deeply;
// references to objects inside the copied hierarchy point at their copies, others stay.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class ObjectCopier
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Copy(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            GameObject src = original as GameObject;
            if ((object)src == null && original is Component) src = ((Component)original).gameObject;
            if ((object)src == null)
            {
                // Any other object is copied with MemberwiseClone, which copies every field
                // shallowly, so its arrays and lists are shared with the original, unlike Unity,
                // which copies only the serialized fields, and deeply.
                Object copy = original.CloneRaw();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(src, parent != null ? parent.gameObject.m_Scene : Host.CreationScene, map);
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component) CopyComponent((Component)pair.Key, (Component)pair.Value, map);
            root.name = src.name + "(Clone)";
            Transform from = src.transform;
            Transform to = root.transform;
            to.SetParentRaw(parent);
            if (parent != null && !placed)
            {
                to.localPosition = from.localPosition;
                to.localRotation = from.localRotation;
            }
            else
            {
                to.position = placed ? position : from.position;
                to.rotation = placed ? rotation : from.rotation;
            }
            root.RefreshTree();
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, SceneState scene, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name, scene, src.transform.GetType());
            dst.layer = src.layer;
            dst.tag = src.tag;
            dst.SetActiveRaw(src.activeSelf);
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.m_Components)
                if (!(c is Transform) && !c.m_Destroyed) map[c] = dst.AddComponentRaw(c.GetType());
            for (int i = 0; i < src.transform.childCount; i++)
                CopyTree(src.transform.GetChild(i).gameObject, scene, map).transform.SetParentRaw(dst.transform);
            return dst;
        }

        static void CopyComponent(Component from, Component to, Dictionary<object, object> map)
        {
            Transform t = from as Transform;
            if (t != null)
            {
                ((Transform)to).localPosition = t.localPosition;
                ((Transform)to).localRotation = t.localRotation;
                ((Transform)to).localScale = t.localScale;
            }
            if (from is Behaviour) ((Behaviour)to).m_Enabled = ((Behaviour)from).m_Enabled;
            CopyFields(from, to, map, 0);
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in FieldsOf(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
        }

        static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            // A null field stays null, unlike Unity, whose serializer gives a null field of a
            // [Serializable] class a new instance in the copy.
            if (value == null || value is string) return value;
            object mapped;
            if (value is Object) return map.TryGetValue(value, out mapped) ? mapped : value;
            Delegate d = value as Delegate;
            if (d != null)
                return d.Target != null && d.GetInvocationList().Length == 1 && map.TryGetValue(d.Target, out mapped) ? Delegate.CreateDelegate(d.GetType(), mapped, d.Method) : d;
            Type type = value.GetType();
            // Past ten levels of nesting the value is shared with the original, unlike Unity,
            // which stops serializing at that depth, so the copy gets no value there.
            if (type.IsPrimitive || type.IsEnum || depth > 10) return value;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            if (type.IsValueType)
            {
                // value is a boxed copy already; only the references inside it need copying.
                CopyFields(value, value, map, depth + 1);
                return value;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false) || type.Assembly == typeof(object).Assembly) return value;
            object obj = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, obj, map, depth + 1);
            return obj;
        }

        // The fields copied, from the type down to (not into) the engine's base classes, whose
        // state the copy handles itself.
        static FieldInfo[] FieldsOf(Type type)
        {
            FieldInfo[] fields;
            if (s_Fields.TryGetValue(type, out fields)) return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A struct is copied in place: only fields that may hold references need a look.
                    if (t.IsValueType ? !f.FieldType.IsPrimitive && !f.FieldType.IsEnum
                        : t.Assembly == typeof(Object).Assembly
                        || (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly
                            && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(f.FieldType))
                        list.Add(f);
                }
            }
            fields = list.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        // Whether the engine would keep a script field of this type.
        static bool Serializable(Type t)
        {
            // Any struct counts here, unlike Unity, which keeps a script's field of its own struct
            // type only if that struct is marked [Serializable].
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
            if (typeof(Object).IsAssignableFrom(t) || t.Assembly == typeof(Object).Assembly) return !typeof(Delegate).IsAssignableFrom(t);
            // Nested arrays and lists (an array of arrays, a List of Lists) count here too, unlike
            // Unity, which does not serialize them.
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly
                && !typeof(Delegate).IsAssignableFrom(t);
        }
    }
}
