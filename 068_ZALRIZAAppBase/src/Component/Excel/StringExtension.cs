using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZALRIZA.AppBase.Component.Excel
{
    public static class StringExtension
    {
        /// <summary>
        /// Excel 匹配内容正则表达式
        /// </summary>
        public const string MatchMackField = @"\{.*?\}";

        /// <summary>
        ///  是否为一个环境标识 包含Envi的字符串
        /// </summary>
        /// <param name="CellText"></param>
        /// <returns></returns>
        public static bool IsEnvi(this string CellText)
        {
            // This is a plain substring test, so any text that contains "Envi" passes, and a null
            // value throws.
            return CellText.Contains("Envi");
        }

        /// <summary>
        /// 是否为表体模板标记
        /// </summary>
        /// <param name="CellText"></param>
        /// <returns></returns>
        public static bool IsEach(this string CellText)
        {
            return CellText.Contains("Each");
        }

        /// <summary>
        /// 判断字符串是否为{ }花括弧匹配内容
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static bool IsMagic(this string m)
        {
            return Regex.IsMatch(m, MatchMackField);
        }

        /// <summary>
        /// 返回 { } 花括弧匹配字符串
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static IEnumerable<string> ToCurlyBrackets(this string input)
        {
            return from Match m in Regex.Matches(input, MatchMackField) select m.Value;
        }

        /// <summary>
        /// 返回EXCEL计算公式内的单元格地址
        /// </summary>
        /// <param name="input">公式内容</param>
        /// <returns></returns>
        public static IEnumerable<string> FormulaCellAddres(this string input)
        {
            // This pattern also matches any word that ends in a digit, not only cell addresses.
            return from Match m in Regex.Matches(input, @"\w+\d") select m.Value;
        }

        /// <summary>
        /// 去掉花括号 {}
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string RemoveCurlyBraces(this string s)
        {
            return s.Replace("{", "").Replace("}", "");
        }

        /// <summary>
        /// 把文本内容正则匹配到的内容替换成占位符 用于日后格式化 Replace("{","{{").Replace("}","}}")
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToPlaceholder(this string input)
        {
            // Duplicates are removed so that every repeat of the same field gets the same index.
            var t = input.ToCurlyBrackets().Distinct().ToList();//去重后的匹配集合
            foreach (var item in t)
            {
                // Replacement runs in match order, so the text is turned into something
                // string.Format can fill, for example "{A.x}-{B.y}-{A.x}" becomes "{0}-{1}-{0}".
                input = input.Replace(item, "{" + t.IndexOf(item) + "}");//用{}里的实体+序号，替换模板中匹配到的字符串
            }
            return input;
        }

        /// <summary>
        /// 把文本中的  Table.Filde 分割到一个集合里
        /// </summary>
        /// <param name="origin"></param>
        /// <returns></returns>
        public static List<string> SplitEntity(this string origin)
        {
            return origin.SplitTrim('{', '}', '.').ToList();
        }

        /// <summary>
        /// 判断实体并不是项目信息和环境
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static bool IsSourceEntity(this string entity)
        {
            if (entity.Contains("Envi")
                || entity.Contains("ProjectInfo"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取{Table.Filde}中的Table
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static string GetEntityName(this string entity)
        {
            // A field with no dot gives the same text here as from GetEntityField, and a null or
            // empty input makes First throw.
            return entity.SplitTrim('{', '}', '.').First();
        }

        /// <summary>
        /// 获取{Table.Filde}中的Filde
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static string GetEntityField(this string entity)
        {
            return entity.SplitTrim('{', '}', '.').Last();
        }

        /// <summary>
        /// 分割并去掉空格
        /// </summary>
        /// <param name="input"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        private static IEnumerable<string> SplitTrim(this string input, params char[] separator)
        {
            // Null input gives an empty sequence, and empty or blank pieces are dropped.
            return input?.Split(separator).Select(m => m.Trim()).Where(m => !string.IsNullOrWhiteSpace(m)) ?? System.Linq.Enumerable.Empty<string>();
        }
    }
}
