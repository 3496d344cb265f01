// Stand-in for Unity's serialization rules (used by Instantiate and JsonUtility), its attributes and JsonUtility.ToJson.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    public static class JsonUtility
    {
        // Public and [SerializeField] fields, written as Unity's serializer writes them.
        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            SerializedFields.WriteObject(sb, obj);
            return sb.ToString();
        }
    }

    internal static class SerializedFields
    {
        // Unity's rule for script fields: public or [SerializeField]; not static, const, readonly or [NonSerialized].
        // Stand-in classes (this assembly) keep their whole state in fields, so all their fields count.
        static IEnumerable<FieldInfo> Fields(Type type, bool all)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            foreach (Type t in chain)
            {
                bool native = all && t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
#pragma warning disable SYSLIB0050 // [NonSerialized] is still how Unity scripts opt out
                    if (f.IsInitOnly || f.IsNotSerialized || !IsSerializable(f.FieldType))
#pragma warning restore SYSLIB0050
                    {
                        continue;
                    }
                    if (native || f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    {
                        yield return f;
                    }
                }
            }
        }

        // Unity's serializer gives a new script its event fields, so they are never null.
        internal static void InitEvents(Component c)
        {
            foreach (FieldInfo f in Fields(c.GetType(), false))
            {
                if (IsEvent(f.FieldType) && f.GetValue(c) == null)
                {
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
            }
        }

        static bool IsEvent(Type t)
        {
            for (; t != null; t = t.BaseType)
            {
                if (t.Name == "UnityEventBase" && t.Namespace == "UnityEngine.Events")
                {
                    return true;
                }
            }
            return false;
        }

        static Type ElementType(Type t)
        {
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                return t.GetElementType();
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return t.GetGenericArguments()[0];
            }
            return null;
        }

        static bool IsPlainClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false)
                && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsEvent(t))
            {
                return true;
            }
            if (t.IsValueType)
            {
                return t.Assembly != typeof(object).Assembly || t == typeof(decimal);
            }
            Type e = ElementType(t);
            if (e != null)
            {
                return ElementType(e) == null && IsSerializable(e);
            }
            return IsPlainClass(t);
        }

        // Copies the serialized state of src into dst; Object references inside the copied hierarchy are re-pointed.
        internal static void CopyObject(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(src.GetType(), true))
            {
                f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map));
            }
        }

        static object CopyValue(object v, Type type, Dictionary<Object, Object> map)
        {
            if (IsEvent(type))
            {
                // Runtime listeners aren't serialized: the copy gets a fresh event with the persistent calls.
                Type t = v != null ? v.GetType() : type;
                if (t.IsAbstract)
                {
                    return null;
                }
                Events.UnityEventBase fresh = (Events.UnityEventBase)Activator.CreateInstance(t, true);
                if (v != null)
                {
                    ((Events.UnityEventBase)v).CopyPersistentCalls(fresh, map);
                }
                return fresh;
            }
            if (v == null || v is string || type.IsValueType)
            {
                return v;
            }
            Object o = v as Object;
            if ((object)o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type e = ElementType(type);
            if (e != null)
            {
                IList items = (IList)v;
                IList copy = type.IsArray ? (IList)Array.CreateInstance(e, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    object item = CopyValue(items[i], e, map);
                    if (type.IsArray)
                    {
                        copy[i] = item;
                    }
                    else
                    {
                        copy.Add(item);
                    }
                }
                return copy;
            }
            object n = Activator.CreateInstance(v.GetType(), true);
            CopyObject(v, n, map);
            return n;
        }

        internal static void WriteObject(StringBuilder sb, object obj)
        {
            sb.Append('{');
            bool first = true;
            foreach (FieldInfo f in Fields(obj.GetType(), false))
            {
                // Object-typed fields are left out of the JSON here, while Unity's JsonUtility
                // writes such references by recording the referenced object's instance ID, so
                // output for classes with these fields won't match Unity's.
                if (typeof(Object).IsAssignableFrom(f.FieldType) || IsEvent(f.FieldType))
                {
                    continue;
                }
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                sb.Append('"').Append(f.Name).Append("\":");
                WriteValue(sb, f.GetValue(obj), f.FieldType);
            }
            sb.Append('}');
        }

        static void WriteValue(StringBuilder sb, object v, Type type)
        {
            Type e = ElementType(type);
            if (type == typeof(string))
            {
                sb.Append(JsonSerializer.Serialize((string)v ?? "", s_Json));
            }
            else if (type == typeof(bool))
            {
                sb.Append((bool)v ? "true" : "false");
            }
            else if (type.IsEnum || type.IsPrimitive || type == typeof(decimal))
            {
                sb.Append(Convert.ToString(type.IsEnum ? Convert.ToInt64(v) : v, CultureInfo.InvariantCulture));
            }
            else if (e != null)
            {
                sb.Append('[');
                int i = 0;
                foreach (object item in (IList)v ?? new object[0])
                {
                    sb.Append(i++ > 0 ? "," : "");
                    WriteValue(sb, item, e);
                }
                sb.Append(']');
            }
            else
            {
                // Nested structs and [Serializable] classes; a null class is written with its defaults.
                WriteObject(sb, v ?? Activator.CreateInstance(type, true));
            }
        }

        // Non-ASCII text is written as is, like Unity's writer.
        static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public readonly string oldName;

        public FormerlySerializedAsAttribute(string oldName)
        {
            this.oldName = oldName;
        }
    }
}
