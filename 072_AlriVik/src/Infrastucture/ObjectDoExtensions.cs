/*
 * Runs an action on an object only when it is not null and returns the object, so calls can be
 * chained.
 */
using System;

namespace AlriVik.Infrastucture
{
    /// <summary>
    /// 链式操作扩展
    /// </summary>
    public static class ObjectDoExtensions
    {
        /// <summary> 对非空对象执行action，并返回该对象 </summary>
        public static T Do<T>(this T obj, Action<T> action) where T : class
        {
            if (obj != null) action(obj);
            return obj;
        }
    }
}
