// Stand-in for the rest of SQLiteNetExtensions (not served; 068 holds part of it): reading rows with their related rows, as the callers use it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SQLiteNetExtensions.Extensions {
    public static class ReadOperations {
        /// <summary>The rows of T (filtered), each with its OneToMany and ManyToOne properties read from their tables; recursive follows the related rows too.</summary>
        public static List<T> GetAllWithChildren<T>(this SQLiteConnection conn, Expression<Func<T, bool>> filter = null, bool recursive = false) where T : new() {
            TableQuery<T> query = conn.Table<T>();
            if (filter != null) query = query.Where(filter);
            var rows = query.ToList();
            foreach (var row in rows) conn.GetChildren(row, recursive);
            return rows;
        }

        public static void GetChildren<T>(this SQLiteConnection conn, T element, bool recursive = false) {
            GetChildren(conn, element, recursive, new HashSet<object>());
        }

        static void GetChildren(SQLiteConnection conn, object element, bool recursive, HashSet<object> visited) {
            if (element == null || !visited.Add(element)) return;
            var type = element.GetType();
            // Only OneToMany and ManyToOne properties are filled here; SQLiteNetExtensions also
            // reads OneToOne, ManyToMany and TextBlob properties.
            foreach (var p in type.GetProperties()) {
                var attribute = (RelationshipAttribute)p.GetCustomAttributes(typeof(RelationshipAttribute), true).FirstOrDefault();
                if (attribute is OneToManyAttribute) {
                    var childType = EntityType(p);
                    var foreignKey = Named(childType, attribute.InverseForeignKey) ?? ForeignKeyTo(childType, type);
                    // A missing foreign key skips the property here, where SQLiteNetExtensions
                    // throws IncorrectRelationshipException.
                    if (foreignKey == null) continue;
                    var childMapping = conn.GetMapping(childType);
                    var column = childMapping.FindColumnWithPropertyName(foreignKey.Name).Name;
                    var key = conn.GetMapping(type).PK.GetValue(element);
                    var children = conn.Query(childMapping, string.Format("select * from \"{0}\" where \"{1}\" = ?", childMapping.TableName, column), key);
                    p.SetValue(element, Collection(p, childType, children));
                    // Recursion here follows every related row and ignores CascadeOperations;
                    // SQLiteNetExtensions follows only relationships marked CascadeRead.
                    if (recursive) foreach (var child in children) GetChildren(conn, child, true, visited);
                }
                else if (attribute is ManyToOneAttribute) {
                    var foreignKey = Named(type, attribute.ForeignKey) ?? ForeignKeyTo(type, p.PropertyType);
                    // A missing foreign key leaves the property null here instead of throwing.
                    var key = foreignKey?.GetValue(element);
                    var parent = key == null ? null : conn.Find(key, conn.GetMapping(p.PropertyType));
                    p.SetValue(element, parent);
                    if (recursive && parent != null) GetChildren(conn, parent, true, visited);
                }
            }
        }

        static Type EntityType(PropertyInfo p) {
            var type = p.PropertyType;
            return type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : type;
        }

        static PropertyInfo Named(Type type, string name) {
            return string.IsNullOrEmpty(name) ? null : type.GetProperty(name);
        }

        static PropertyInfo ForeignKeyTo(Type type, Type target) {
            return type.GetProperties().FirstOrDefault(p => p.GetCustomAttributes(typeof(ForeignKeyAttribute), true).OfType<ForeignKeyAttribute>().Any(a => a.ForeignType.IsAssignableFrom(target)));
        }

        static object Collection(PropertyInfo p, Type entityType, IEnumerable<object> items) {
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entityType));
            foreach (var item in items) list.Add(item);
            if (p.PropertyType.IsArray) {
                var array = Array.CreateInstance(entityType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            if (p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObservableCollection<>))
                return Activator.CreateInstance(p.PropertyType, list);
            return list;
        }
    }
}
