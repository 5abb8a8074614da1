/*
 * Builds a derived-type object from a base-type object by copying every read-write base property.
 * It then overwrites named properties from a dictionary, using ChanageType to convert values that
 * do not already have the property's type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AlriVik.Common.Code
{
    public static class DataConvert
    {
        /// <summary>
        /// 赋值
        /// </summary>
        /// <typeparam name="TParent">父类型</typeparam>
        /// <typeparam name="TChild">子类型,该子类型必须继承于父类型</typeparam>
        /// <param name="parent">父类型数据对象</param>
        /// <param name="keyValues">需要额外赋值给子类型数据对象的属性集合</param>
        /// <returns>续集数据对象</returns>
        public static TChild AutoCopy<TParent, TChild>(TParent parent, Dictionary<string, object> keyValues)
            where TChild : TParent, new()
        {
            //构造子类型的一条数据
            var child = new TChild();
            //取到父类型的所有属性
            var properties = typeof(TParent).GetProperties();
            //取到子类型的所有属性
            var childType = typeof(TChild);
            // Child properties are indexed by name so dictionary keys can be matched; a key with
            // no matching child property is skipped silently.
            var childProperties = childType.GetProperties().ToDictionary(x => x.Name, x => x);

            //数据初始化准备就绪。
            foreach (var property in properties)
            {
                //检查父类型该属性是否是可读
                if (!property.CanRead || !property.CanWrite) continue;

                //子类型的该属性设置为与父类型该属性相同的对象
                property.SetValue(child, property.GetValue(parent, null), null);
            }
            // This runs after the base copy, so a dictionary entry wins over a copied base value
            // of the same name.
            foreach (var key in keyValues.Keys)
            {
                if (childProperties.ContainsKey(key))
                {
                    //值为空时直接赋空
                    if (keyValues[key] == null)
                    {
                        childProperties[key].SetValue(child, null);
                    }
                    //类型不相同。转换后赋值
                    else if (keyValues[key].GetType() != childType.GetProperty(key).PropertyType)
                    {
                        // Example: an int 5 given for a string property becomes "5"; a string "12"
                        // given for an int? property becomes 12.
                        childProperties[key].SetValue(child, keyValues[key].ChanageType(childType.GetProperty(key).PropertyType));
                    }
                    //类型相同
                    else
                    {
                        childProperties[key].SetValue(child, keyValues[key]);
                    }
                }
            }
            return child;
        }

        /// <summary>
        /// For a Nullable&lt;T&gt; target, null or an empty string yields null, and any other value
        /// is converted to the underlying type. Every other target goes straight to
        /// Convert.ChangeType, which throws when no conversion exists.
        /// </summary>
        public static Object ChanageType(this object value, Type convertsionType)
        {
            if (convertsionType.IsGenericType && convertsionType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                if (value == null || value.ToString().Length == 0)
                {
                    return null;
                }
                NullableConverter nullableConverter = new NullableConverter(convertsionType);
                convertsionType = nullableConverter.UnderlyingType;
            }
            return Convert.ChangeType(value, convertsionType);
        }
    }
}
