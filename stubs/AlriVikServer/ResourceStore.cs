// Replacement for the program's web API server: the in-memory store of JSON resources, one collection per route.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace AlriVikServer
{
    public class ResourceStore
    {
        private readonly Dictionary<string, List<JObject>> collections = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        private long lastId;

        public bool HasCollection(string collection)
        {
            lock (collections) return collections.ContainsKey(collection);
        }

        public List<JObject> List(string collection)
        {
            lock (collections)
            {
                return collections.TryGetValue(collection, out var items) ? items.Select(i => (JObject)i.DeepClone()).ToList() : new List<JObject>();
            }
        }

        public JObject Find(string collection, string id)
        {
            lock (collections)
            {
                var item = FindItem(collection, id);
                return (JObject)item?.DeepClone();
            }
        }

        /// <summary>
        /// Stores a new item; an item without an ID (absent, null, 0 or empty) gets the next number.
        /// Returns null when an item with that ID is already stored.
        /// </summary>
        public JObject Insert(string collection, JObject entity)
        {
            lock (collections)
            {
                if (!collections.TryGetValue(collection, out var items))
                {
                    items = new List<JObject>();
                    collections[collection] = items;
                }
                var idProperty = IdProperty(entity);
                if (idProperty == null || IsEmptyId(idProperty.Value))
                {
                    do { lastId++; } while (items.Any(i => IdOf(i) == lastId.ToString()));
                    if (idProperty != null) entity.Remove(idProperty.Name);
                    entity["ID"] = lastId;
                }
                else if (FindItem(collection, IdOf(entity)) != null)
                {
                    return null;
                }
                items.Add(entity);
                return (JObject)entity.DeepClone();
            }
        }

        /// <summary>
        /// Replaces the stored item with that ID, keeping the ID; null when there is none.
        /// </summary>
        public JObject Update(string collection, string id, JObject entity)
        {
            lock (collections)
            {
                var existing = FindItem(collection, id);
                if (existing == null) return null;
                var items = collections[collection];
                var idToken = IdProperty(existing).Value;
                var sent = IdProperty(entity);
                if (sent != null) entity.Remove(sent.Name);
                entity["ID"] = idToken.DeepClone();
                items[items.IndexOf(existing)] = entity;
                return (JObject)entity.DeepClone();
            }
        }

        /// <summary>
        /// Removes the item with that ID and returns it; null when there is none.
        /// </summary>
        public JObject Delete(string collection, string id)
        {
            lock (collections)
            {
                var existing = FindItem(collection, id);
                if (existing == null) return null;
                collections[collection].Remove(existing);
                return existing;
            }
        }

        private JObject FindItem(string collection, string id)
        {
            if (!collections.TryGetValue(collection, out var items)) return null;
            return items.FirstOrDefault(i => string.Equals(IdOf(i), id, StringComparison.OrdinalIgnoreCase));
        }

        private static JProperty IdProperty(JObject entity) =>
            entity.Properties().FirstOrDefault(p => string.Equals(p.Name, "ID", StringComparison.OrdinalIgnoreCase));

        private static string IdOf(JObject entity) => IdProperty(entity)?.Value?.ToString();

        private static bool IsEmptyId(JToken id) =>
            id.Type == JTokenType.Null
            || (id.Type == JTokenType.Integer && id.Value<long>() == 0)
            || (id.Type == JTokenType.String && string.IsNullOrEmpty(id.Value<string>()));
    }
}
