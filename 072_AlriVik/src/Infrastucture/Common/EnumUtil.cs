/*
 * Reads enum members through reflection to get their DescriptionAttribute text and to build
 * value/name pair lists. ConvertTuple does the shared work: for every member name it parses the
 * value, converts it to the requested target type and pairs it with the description, or the member
 * name when there is none. The three EnumTo methods wrap those tuples in anonymous objects with
 * different property names and return them as IQueryable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace AlriVik.Infrastucture.Common
{
    public static class EnumUtil
    {
        /// <summary>
        /// Returns null, not the member name, when the member has no DescriptionAttribute.
        /// </summary>
        public static string GetEnumDescription<T>(this T enumerationValue) where T : struct
        {
            // ToString of a value that is not a single named member (a flags combination or an
            // undefined number) matches no member, so GetMember returns an empty array and First
            // throws.
            DescriptionAttribute attr = GetFieldAttribute<DescriptionAttribute>(enumerationValue.GetType(), enumerationValue.ToString());
            if (attr != null)
            {
                return attr.Description;
            }

            return null;
        }


        /// <summary>
        /// 获取enum中定义的属性值
        /// </summary>
        /// <typeparam name="TAttribute"></typeparam>
        /// <param name="type"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public static TAttribute GetFieldAttribute<TAttribute>(Type type, string field) where TAttribute : Attribute
        {
            // Throws InvalidOperationException when the type has no member of that name; returns
            // null when the member lacks the attribute.
            return type.GetMember(field).First().GetCustomAttributes(typeof(TAttribute), false).FirstOrDefault() as TAttribute;
        }

        /// <summary>
        /// 得到枚举的名称和值列表
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static IQueryable EnumToCodeName(this Type enumType)
        {
            // Each Code is the member name as a string, produced by the string converter.
            var tuples = EnumUtil.ConvertTuple(enumType, typeof(string));

            return tuples.Select(x => new { Code = x.Item1, Name = x.Item2 }).AsQueryable();
        }
        /// <summary>
        /// 得到枚举的 int 值和名称
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static IQueryable EnumToIntCodeName(this Type enumType)
        {
            var tuples = EnumUtil.ConvertTuple(enumType, typeof(Int32));
            return tuples.Select(x => new { IntCode = x.Item1, Name = x.Item2 }).AsQueryable();
        }
        /// <summary>
        /// 得到枚举的 Enum 值和名称
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static IQueryable EnumToEnumCodeName(this Type enumType)
        {
            var tuples = EnumUtil.ConvertTuple(enumType, enumType);
            return tuples.Select(x => new { EnumCode = x.Item1, Name = x.Item2 }).AsQueryable();
        }
        /// <summary>
        /// 转换枚举值成元祖集合
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="targetType"></param>
        /// <returns></returns>
        public static IEnumerable<Tuple<object, string>> ConvertTuple(Type enumType, Type targetType)
        {
            var converter = TypeDescriptor.GetConverter(targetType);
            // Example: for a member Red = 2 described as "Red colour", target int gives (2, "Red
            // colour"), target string gives ("Red", "Red colour"), and target equal to the enum
            // type keeps the enum value itself.
            return Enum.GetNames(enumType).Select(x => enumType.GetMember(x).First()).Select(x => new Tuple<object, string>(enumType == targetType ? Enum.Parse(enumType, x.Name) : converter.ConvertTo(Enum.Parse(enumType, x.Name), targetType), (x.GetCustomAttribute(typeof(DescriptionAttribute)) as DescriptionAttribute)?.Description ?? x.Name));
        }
    }
}
