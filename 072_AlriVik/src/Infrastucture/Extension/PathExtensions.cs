/*
 * Lets a path be extended fluently, e.g. dir.Combine("Config"), by forwarding to Path.Combine.
 */
using System.IO;

namespace AlriVik.Infrastucture.Extension
{
    public static class PathExtensions
    {
        public static string Combine(this string originPath, string appendPath)
        {
            return Path.Combine(originPath, appendPath);
        }
    }
}
