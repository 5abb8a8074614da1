/*
 * Joins a base path with further segments through Path.Combine; with no extra segments the base
 * path returns unchanged.
 */
using System.IO;

namespace ZALRIZA.AppBase.Common
{
    public static class PathCombineExtensions
    {
        /// <summary>
        /// 用于 Path.Combine()的路径合成,默认路径组在父级目录
        /// variablePath 相当可变的路径 
        /// </summary>
        public static string CombinePath(this string path, params string[] args)
        {
            return Path.Combine(path, Path.Combine(args));
        }
    }
}
