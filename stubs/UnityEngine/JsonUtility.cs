// Stand-in for the Unity engine: JsonUtility, JSON of an object's serialized fields (public fields and
// [SerializeField] private ones, not [NonSerialized], readonly, static or properties), as Unity's. Built on
// System.Text.Json; unknown names in the text are ignored and missing ones keep the field's default.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        #region Fields
        private static readonly JsonSerializerOptions s_options = CreateOptions();
        #endregion

        #region API
        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            return JsonSerializer.Serialize(obj, obj.GetType(), s_options);
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        private static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            // No type check is made here, so a MonoBehaviour or ScriptableObject type is
            // deserialized like any other, whereas Unity's FromJson throws for those types.
            return JsonSerializer.Deserialize(json, type, s_options);
        }
        #endregion

        #region Field rules
        private static JsonSerializerOptions CreateOptions()
        {
            DefaultJsonTypeInfoResolver resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(UseSerializedFields);
            JsonSerializerOptions options = new JsonSerializerOptions();
            options.TypeInfoResolver = resolver;
            options.NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals;
            options.UnmappedMemberHandling = JsonUnmappedMemberHandling.Skip;
            return options;
        }

        private static void UseSerializedFields(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }
            Type type = info.Type;
            info.Properties.Clear();
            foreach (FieldInfo field in SerializedFields(type))
            {
                FieldInfo f = field;
                JsonPropertyInfo property = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                property.Get = o => f.GetValue(o);
                property.Set = (o, v) => f.SetValue(o, v);
                info.Properties.Add(property);
            }
            if (info.CreateObject == null && !type.IsAbstract && !type.IsInterface)
            {
                info.CreateObject = () => Activator.CreateInstance(type, true);
            }
        }

        /// <summary>The fields Unity serializes, base class first.</summary>
        private static List<FieldInfo> SerializedFields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly)
                    {
                        continue;
                    }
                    // Field types are not checked in this stub, so a public Dictionary or a nested
                    // class without [Serializable] is still written and read, where Unity skips
                    // such fields.
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                    {
                        continue;
                    }
                    fields.Add(f);
                }
            }
            return fields;
        }
        #endregion
    }
}
