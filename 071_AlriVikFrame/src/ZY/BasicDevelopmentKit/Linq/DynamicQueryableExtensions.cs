/*
 * Passes a string predicate and its positional arguments unchanged to System.Linq.Dynamic.Core, as
 * in Where("Age > @0", 18).
 */
using System.Linq;

namespace ZY.BasicDevelopmentKit.Linq
{
    /// <summary>
    /// 字符串表达式查询，交由System.Linq.Dynamic.Core解析
    /// </summary>
    public static class DynamicQueryableExtensions
    {
        public static IQueryable Where(this IQueryable source, string predicate, params object[] args)
        {
            return System.Linq.Dynamic.Core.DynamicQueryableExtensions.Where(source, predicate, args);
        }
    }
}
