/*
 * Dictionary helpers for lookup-or-add, lookup-with-default and flattening several dictionaries
 * into one. They include a two-level merge that combines inner dictionaries sharing an outer key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlriVik.Common.Extension
{
    //描述:字典扩展类
    public static class DictionaryExtension
    {
        /// <summary>
        /// 从字典里Get某个value，如果找不到则Add一个
        ///例子：  
        ///int count = dict.GetOrAdd(type, _ => 0) + 1;
        ///dict[type] = count;
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key,
            Func<TKey, TValue> valueFacotry)
        {
            TValue value;
            if (dic.TryGetValue(key, out value)) return value;

            // The factory runs only on a miss, and its result is stored before it is returned.
            value = valueFacotry(key);
            dic.Add(key, value);
            return value;
        }

        /// <summary>
        ///从字典里获取，如果找不到则返回默认值
        /// </summary>
        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key,
            TValue defaultValue)
        {
            TValue value;
            return dic.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        ///从字典里获取，如果找不到则返回默认值
        /// </summary>
        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key)
        {
            // When key is absent this returns default(TValue), for example 0 for int or null for a
            // reference type.
            return dic.GetOrDefault(key, default(TValue));
        }

        /// <summary>
        /// 合并多个字典的内部匿名类
        /// </summary>
        public static Dictionary<TK, TV> Combin<TK, TV>(this IEnumerable<Dictionary<TK, TV>> dicts)
        {
            try
            {
                // ToDictionary throws ArgumentException when two input dictionaries share a key;
                // an empty sequence yields an empty dictionary.
                return dicts.SelectMany(dict => dict).ToDictionary(
            pair => pair.Key,
            pair => pair.Value);
            }
            catch (Exception ex)
            {

                throw;
            }
           
        }
        /// <summary>
        /// 将url中的请求参数字典进行合并
        /// </summary>
        public static Dictionary<TK, Dictionary<TKey, TValue>> Merge<TK, TKey, TValue>(
            this IEnumerable<Dictionary<TK, Dictionary<TKey, TValue>>> dicts)
        {
            // Groups the inner dictionaries by outer key and combines each group, so [{a:{x:1}},
            // {a:{y:2}}] gives {a:{x:1, y:2}}. A repeated inner key under one outer key throws
            // through Combin.
            return dicts.SelectMany(dict => dict)
                .ToLookup(pair => pair.Key, pair => pair.Value)
                .ToDictionary(group => group.Key, group => group.Combin());
        }
    }
}
