/*
 * Makes shallow copies through the non-public Object.MemberwiseClone, found once by reflection,
 * and blocks on a task until its result is ready.
 */
using System.Reflection;
using System.Threading.Tasks;

namespace AlriVik.Infrastucture.Utility
{
    /// <summary>
    /// 对象扩展
    /// </summary>
    public static class ObjectExtensions
    {
        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary> 浅复制 </summary>
        public static T Clone<T>(this T value)
        {
            // Null stays null. A copied object still shares every object its fields reference.
            return value == null ? value : (T)memberwiseClone.Invoke(value, null);
        }

        /// <summary> 等待任务完成并取结果 </summary>
        public static T WaitForResult<T>(this Task<T> task)
        {
            // GetResult rethrows the task's own exception rather than an AggregateException.
            return task.GetAwaiter().GetResult();
        }
    }
}
