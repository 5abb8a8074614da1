/*
 * String helpers that wrap string.IsNullOrWhiteSpace and double.TryParse; TryParse reads numbers
 * in the current culture's format.
 */
namespace AlriVik.Common.Extensions
{
    public static class StringExtension
    {
        public static bool IsNullOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        public static bool IsDouble(this string text,out double value)
        {
           return double.TryParse(text, out value);
        }
    }
}
