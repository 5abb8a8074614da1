/*
 * Copies every public property that has both a getter and a setter, skipping indexers, with the
 * property list taken from source's runtime type; a null source or target does nothing.
 */
using System.Linq;

namespace AlriVik.Infrastucture.Interface
{
    /// <summary>
    /// 模型扩展
    /// </summary>
    public static class IModelExt
    {
        /// <summary> 把source的公共可读写属性值复制到target </summary>
        public static void CopyProperties<T>(T source, T target)
        {
            if (source == null || target == null) return;
            foreach (var property in source.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                property.SetValue(target, property.GetValue(source));
            }
        }
    }
}
