using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace AlriVik.Infrastucture
{
    /// <summary>
    /// Copy/paste store shared by the program's instances: the copied value is kept as JSON in a named memory-mapped file
    /// (a 4-byte length, then the UTF-8 text), so rows copied in one window can be pasted in another.
    /// </summary>
    public static class MMF
    {
        const string MapName = "AlriVik.Infrastucture.MMF";
        const long Capacity = 64L * 1024 * 1024;
        static readonly object _lock = new object();
        static MemoryMappedFile _map;

        static MemoryMappedFile Map
        {
            get
            {
                // Kept open: a named map lives only while one handle to it is open.
                if (_map == null)
                    _map = MemoryMappedFile.CreateOrOpen(MapName, Capacity);
                return _map;
            }
        }

        /// <summary>
        /// Stores the value as JSON; indented writes the text with line breaks. A copied row's child rows are kept, their
        /// reference back to it (as the cache links them) is left out.
        /// </summary>
        public static void Push(object value, bool indented = false)
        {
            Push(value, null, indented);
        }

        public static void Push(object value, JsonSerializerSettings settings, bool indented = false)
        {
            var text = JsonConvert.SerializeObject(value, indented ? Formatting.Indented : Formatting.None, settings ?? new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            PushString(text);
        }

        static void PushString(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            if (bytes.Length + 4 > Capacity)
                throw new InvalidOperationException("The copied data is too large.");
            lock (_lock)
            {
                using (var view = Map.CreateViewStream(0, 0))
                using (var w = new BinaryWriter(view, Encoding.UTF8))
                {
                    w.Write(bytes.Length);
                    w.Write(bytes);
                }
            }
        }

        /// <summary>The stored JSON text; empty when nothing was copied.</summary>
        public static string PullString()
        {
            lock (_lock)
            {
                using (var view = Map.CreateViewStream(0, 0))
                using (var r = new BinaryReader(view, Encoding.UTF8))
                {
                    var length = r.ReadInt32();
                    if (length <= 0)
                        return string.Empty;
                    return Encoding.UTF8.GetString(r.ReadBytes(length));
                }
            }
        }

        /// <summary>The stored value read as T; default when nothing was copied.</summary>
        public static T Pull<T>(JsonSerializerSettings settings = null)
        {
            var text = PullString();
            if (string.IsNullOrEmpty(text))
                return default(T);
            return JsonConvert.DeserializeObject<T>(text, settings ?? new JsonSerializerSettings());
        }

        /// <summary>The stored list read as items of T; empty when nothing was copied.</summary>
        public static IEnumerable<T> PullEnumerable<T>(JsonSerializerSettings settings = null)
        {
            return Pull<List<T>>(settings) ?? Enumerable.Empty<T>();
        }
    }
}
