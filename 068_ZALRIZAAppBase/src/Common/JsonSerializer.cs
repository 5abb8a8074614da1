/*
 * Converts objects of type T to JSON bytes and back, with Serialize and Deserialize as aliases and
 * one settings object shared by both directions. Before deserializing, ReadFromByte checks every
 * $type name in the JSON with IsKnownType; a rejected or unreadable payload comes back as
 * default(T) instead of an exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace ZALRIZA.AppBase.Common
{
    public class JsonSerializer<T>
    {
        /// <summary>
        /// TypeNameHandling.All writes a $type name on every object, which is what HasKnownTypes
        /// inspects; ReferenceLoopHandling.Ignore skips a property that would loop back to an
        /// object already being written.
        /// </summary>
        private static JsonSerializerSettings setting = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            TypeNameHandling = TypeNameHandling.All,
        };
        public static byte[] Serialize(T value) => ToByte(value);

        public static T Deserialize(byte[] value) => ReadFromByte(value);

        public static byte[] ToByte(T meta)
        {
            try
            {
                var json = JsonConvert.SerializeObject(meta, setting);
                // Encoding.Default is the process's default encoding, so bytes must be read back
                // under the same default.
                return Encoding.Default.GetBytes(json);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static T ReadFromByte(byte[] byteArray)
        {
            T @out = default(T);
            try
            {
                var json = System.Text.Encoding.Default.GetString(byteArray);
                // Bad JSON, an unbindable or rejected $type, or a result not castable to T all end
                // in the empty catch, leaving default(T).
                if (HasKnownTypes(JToken.Parse(json)))
                    @out = (T)JsonConvert.DeserializeObject(json, setting);//序列和反序列化的配置要一致,否则很难反序列回来
            }
            catch { };
            return @out;
        }

        private static bool HasKnownTypes(JToken token)
        {
            var container = token as JContainer;
            if (container == null) return true;
            var binder = new DefaultSerializationBinder();
            foreach (var property in container.Descendants().OfType<JProperty>().Where(p => p.Name == "$type"))
            {
                var name = (string)property.Value;
                int depth = 0, split = -1;
                // Finds the first comma outside brackets, which separates type name from assembly;
                // in List`1[[Foo, A]], mscorlib the comma inside the brackets is skipped and the
                // split falls before mscorlib.
                for (int i = 0; i < name.Length && split < 0; i++)
                {
                    if (name[i] == '[') depth++;
                    else if (name[i] == ']') depth--;
                    else if (name[i] == ',' && depth == 0) split = i;
                }
                var type = split < 0
                    ? binder.BindToType(null, name.Trim())
                    : binder.BindToType(name.Substring(split + 1).Trim(), name.Substring(0, split).Trim());
                if (type == null || !IsKnownType(type)) return false;
            }
            return true;
        }

        private static bool IsKnownType(Type type)
        {
            // Arrays and closed generics are checked through their element, definition and every
            // argument; Nullable<int> passes because its definition equals Nullable<> and int is
            // primitive.
            if (type.IsArray) return IsKnownType(type.GetElementType());
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
                return IsKnownType(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsKnownType);
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Nullable<>)
                || type == typeof(object))
                return true;
            if (type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections.ObjectModel")
                return true;
            // Any other type is accepted only when its assembly is a file loaded from the
            // application's base directory or below.
            var assembly = type.Assembly;
            return !assembly.IsDynamic && !string.IsNullOrEmpty(assembly.Location)
                && Path.GetFullPath(assembly.Location).StartsWith(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory), StringComparison.OrdinalIgnoreCase);
        }


    }

}
