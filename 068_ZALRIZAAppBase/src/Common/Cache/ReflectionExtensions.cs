/*
 * Reflection helpers the cache code relies on to read relationships from model classes. They find
 * relationship properties, tell what kind of collection a property is and which entity type it
 * holds, locate the foreign key that ties two types together, and build a collection of the right
 * kind from plain items. GetForeignKeyProperty and CreateCollection both rest on GetEntityType,
 * which in turn rests on GetEnclosedType.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using SQLiteNetExtensions.Attributes;

namespace ZALRIZA.AppBase.Common.Cache
{
    /// <summary>
    /// 模型关系的反射：关系属性、外键属性与集合类型
    /// </summary>
    public static class ReflectionExtensions
    {
        public static T GetAttribute<T>(this PropertyInfo property) where T : Attribute
        {
            // Inherited attributes count, and when there are several matches the first one
            // reflection returns is used.
            return property.GetCustomAttributes(typeof(T), true).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// 带关系特性（OneToMany、ManyToOne）的属性
        /// </summary>
        public static IEnumerable<PropertyInfo> GetRelationshipProperties(this Type type)
        {
            return type.GetProperties().Where(p => p.GetAttribute<RelationshipAttribute>() != null);
        }

        /// <summary>
        /// Only these generic definitions are recognised. A property typed HashSet&lt;T&gt;, for
        /// example, gives None, and GetEntityType then returns the set type itself.
        /// </summary>
        public static EnclosedType GetEnclosedType(this PropertyInfo property)
        {
            var type = property.PropertyType;
            if (type.IsArray) return EnclosedType.Array;
            if (type.IsGenericType)
            {
                var definition = type.GetGenericTypeDefinition();
                if (definition == typeof(List<>) || definition == typeof(IList<>) || definition == typeof(IEnumerable<>) || definition == typeof(ICollection<>)) return EnclosedType.List;
                if (definition == typeof(ObservableCollection<>)) return EnclosedType.ObservableCollection;
                if (definition == typeof(ConcurrentBag<>)) return EnclosedType.ConcurrentCollection;
            }
            return EnclosedType.None;
        }

        /// <summary>
        /// 属性的实体类型：集合取其元素类型
        /// </summary>
        public static Type GetEntityType(this PropertyInfo property)
        {
            var type = property.PropertyType;
            if (type.IsArray) return type.GetElementType();
            // For example, List<FCFoundation> and FCFoundation[] both give FCFoundation, while a
            // plain FCFoundationTree property gives FCFoundationTree.
            return property.GetEnclosedType() == EnclosedType.None ? type : type.GetGenericArguments()[0];
        }

        /// <summary>
        /// OneToMany：子类型上指向本类型的外键；ManyToOne：本类型上指向父类型的外键
        /// </summary>
        public static PropertyInfo GetForeignKeyProperty(this PropertyInfo relationship)
        {
            var attribute = relationship.GetAttribute<RelationshipAttribute>();
            if (attribute is OneToManyAttribute)
            {
                var childType = relationship.GetEntityType();
                // A named InverseForeignKey wins. Otherwise the first ForeignKey property on the
                // child whose target can hold the declaring type is used; for
                // FCFoundation.FCFoundationItems that is FCFoundationDetail.FCFoundationID.
                return Named(childType, attribute.InverseForeignKey) ?? ForeignKeyTo(childType, relationship.DeclaringType);
            }
            // For ManyToOne the foreign key lives on the owning type. For
            // FCFoundation.FCFoundationTree that is FoundationTreeID, found through its ForeignKey
            // to FCFoundationTree.
            var ownerType = relationship.ReflectedType ?? relationship.DeclaringType;
            return Named(ownerType, attribute.ForeignKey) ?? ForeignKeyTo(ownerType, relationship.PropertyType);
        }

        private static PropertyInfo Named(Type type, string name)
        {
            // A null or empty name counts as not given, so the caller falls back to searching the
            // attributes.
            return string.IsNullOrEmpty(name) ? null : type.GetProperty(name);
        }

        private static PropertyInfo ForeignKeyTo(Type type, Type target)
        {
            return type.GetProperties().FirstOrDefault(p =>
            {
                var fk = p.GetAttribute<ForeignKeyAttribute>();
                // IsAssignableFrom lets a foreign key declared to a base type match a derived
                // target type.
                return fk != null && fk.ForeignType.IsAssignableFrom(target);
            });
        }

        /// <summary>
        /// 由元素建立与属性类型相符的集合
        /// </summary>
        public static object CreateCollection(this PropertyInfo property, IEnumerable<object> items)
        {
            var entityType = property.GetEntityType();
            // Items are first gathered into a List of the entity type. An array,
            // ObservableCollection or ConcurrentBag is built from that List, and any other case
            // returns the List itself.
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entityType));
            foreach (var item in items) list.Add(item);
            switch (property.GetEnclosedType())
            {
                case EnclosedType.Array:
                    var array = Array.CreateInstance(entityType, list.Count);
                    list.CopyTo(array, 0);
                    return array;
                case EnclosedType.ObservableCollection:
                    return Activator.CreateInstance(typeof(ObservableCollection<>).MakeGenericType(entityType), list);
                case EnclosedType.ConcurrentCollection:
                    return Activator.CreateInstance(typeof(ConcurrentBag<>).MakeGenericType(entityType), list);
                default:
                    return list;
            }
        }
    }
}
