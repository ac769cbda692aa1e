// Stand-in for the Unity engine: the copying behind Object.Instantiate. A GameObject is copied with its whole
// hierarchy. Of a script (MonoBehaviour) only the fields Unity serializes are copied (public or
// [SerializeField], not [NonSerialized]/readonly/static, of a type Unity serializes: primitives, strings, enums,
// structs, engine objects, arrays and List<> of these, [Serializable] classes of the game); the other fields keep
// the values the new script's constructor gives them. Of an engine component every field is copied. A reference
// to an object inside the copied hierarchy is pointed at its copy, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        private const int MaxDepth = 10;
        private const BindingFlags DeclaredFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Copies the hierarchy of source under parent (or as a root of the active scene); place, when
        /// given, sets the copy's pose before its scripts wake. Returns the map from originals to copies.</summary>
        internal static Dictionary<Object, Object> CloneHierarchy(GameObject source, Transform parent, bool bWorldSpace, Action<Transform> place = null)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyTree(source, map, pairs);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            if (!Object.IsDead(parent))
            {
                copy.transform._parent = parent;
                parent._children.Add(copy.transform);
                if (bWorldSpace)
                {
                    copy.transform.CopyWorldPoseFrom(source.transform);
                }
            }
            else
            {
                Engine.AddRoot(copy, null);
            }
            if (place != null)
            {
                place(copy.transform);
            }
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                MonoBehaviour behaviour = pair.Value as MonoBehaviour;
                if (behaviour != null)
                {
                    Engine.RegisterBehaviour(behaviour);
                }
            }
            Engine.OnActiveChanged(copy, false);
            return map;
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(source.name, true);
            copy._bActiveSelf = source._bActiveSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            if (source.transform.GetType() != typeof(Transform))
            {
                copy.AddComponentBareTransform(source.transform.GetType());
                pairs.Add(new KeyValuePair<Component, Component>(source.transform, copy.transform));
            }
            map[source.transform] = copy.transform;
            copy.transform.CopyLocalPoseFrom(source.transform);
            foreach (Component c in source._components)
            {
                if (c is Transform || c._bDestroyed)
                {
                    continue;
                }
                Component cc = copy.AddComponentBare(c.GetType());
                Behaviour b = c as Behaviour;
                if (b != null)
                {
                    ((Behaviour)cc)._bEnabled = b._bEnabled;
                }
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
            }
            foreach (Transform child in source.transform._children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map, pairs);
                childCopy.transform._parent = copy.transform;
                copy.transform._children.Add(childCopy.transform);
            }
            return copy;
        }

        private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            bool bScript = source is MonoBehaviour;
            for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                 && t != typeof(Component) && t != typeof(Object) && t != typeof(Transform); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(DeclaredFields))
                {
                    if (bScript && !IsSerializedField(f))
                    {
                        continue;
                    }
                    if (f.IsInitOnly || f.IsLiteral)
                    {
                        continue;
                    }
                    f.SetValue(copy, CopyValue(f.GetValue(source), map, 0, bScript));
                }
            }
        }

        /// <summary>What Unity's serializer does for a new script: its saved fields that are still null get an
        /// empty value (an empty string, list or array, a new curve or [Serializable] class), never null.</summary>
        internal static void FillSerializedDefaults(Component component)
        {
            if (!(component is MonoBehaviour))
            {
                return;
            }
            for (Type t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(DeclaredFields))
                {
                    if (!IsSerializedField(f) || f.GetValue(component) != null)
                    {
                        continue;
                    }
                    Type ft = f.FieldType;
                    if (ft == typeof(string))
                    {
                        f.SetValue(component, string.Empty);
                    }
                    else if (ft.IsArray)
                    {
                        f.SetValue(component, Array.CreateInstance(ft.GetElementType(), 0));
                    }
                    else if (!typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract && !ft.IsInterface
                             && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        f.SetValue(component, Activator.CreateInstance(ft));
                    }
                }
            }
        }

        private static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
            {
                return false;
            }
            if (!f.IsPublic && !HasSerializeField(f))
            {
                return false;
            }
            return IsSerializableType(f.FieldType, 0);
        }

        private static bool HasSerializeField(FieldInfo f)
        {
            foreach (object attribute in f.GetCustomAttributes(false))
            {
                if (attribute.GetType().Name == "SerializeField")
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsSerializableType(Type type, int depth)
        {
            if (depth > MaxDepth)
            {
                return false;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            // An array of arrays or of lists, or a list of lists, counts as serialized here and is
            // copied, though Unity's serializer skips such nested collections.
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && IsSerializableType(type.GetElementType(), depth + 1);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(type.GetGenericArguments()[0], depth + 1);
            }
            if (type.IsValueType)
            {
                // A struct of the game counts as serialized here without [Serializable], where
                // Unity serializes only custom structs that carry the attribute.
                return !type.IsGenericType && !IsSystemType(type) || type == typeof(decimal);
            }
            if (type.IsInterface || type.IsAbstract || typeof(Delegate).IsAssignableFrom(type) || type.IsGenericType
                || IsSystemType(type))
            {
                return false;
            }
            return type.IsSerializable;
        }

        private static bool IsSystemType(Type type)
        {
            string ns = type.Namespace ?? "";
            return ns == "System" || ns.StartsWith("System.");
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth, bool bScript)
        {
            if (value == null)
            {
                return null;
            }
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object copy;
                return map.TryGetValue(o, out copy) ? copy : o;
            }
            // The copy below is built from the value's runtime type, so an instance of a derived
            // class stays derived; Unity's serializer rebuilds it as the field's declared type.
            Type type = value.GetType();
            // A struct is handed on whole, so engine objects it references are not pointed at
            // their copies and lists inside it stay shared. Unity remaps and copies serialized
            // data inside structs too.
            if (type.IsPrimitive || type.IsEnum || type.IsValueType || value is string || value is Delegate || depth > MaxDepth)
            {
                return value;
            }
            Array array = value as Array;
            if (array != null && array.Rank == 1)
            {
                Array result = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    result.SetValue(CopyValue(array.GetValue(i), map, depth + 1, bScript), i);
                }
                return result;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map, depth + 1, bScript));
                }
                return list;
            }
            // For an engine component (bScript false), the same class instance is passed on, so
            // the copied component shares such objects with the original, while Unity's copy of an
            // engine component is independent.
            if (!bScript || !IsSerializableType(type, depth))
            {
                return value;
            }
            object instance;
            try
            {
                instance = Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                instance = RuntimeHelpers.GetUninitializedObject(type);
            }
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(DeclaredFields))
                {
                    if (IsSerializedField(f))
                    {
                        f.SetValue(instance, CopyValue(f.GetValue(value), map, depth + 1, bScript));
                    }
                }
            }
            return instance;
        }
    }
}
