/*
 * Derives the application's folder locations from the process's current working directory by
 * appending fixed subfolder names through the string Combine extension.
 */
using System;
using AlriVik.Infrastucture.Extension;

namespace AlriVik.Infrastucture.Common
{
    public static class AppPathManager
    {

        public static string AppPath
        {
            get
            {
                // This is the working directory, not necessarily the executable's folder, so every
                // derived path moves if the directory changes at runtime.
                return Environment.CurrentDirectory;
            }
        }

        public static string AppConfig
        {
            get
            {
                return AppPath.Combine("Config");
            }
        }

        public static string ModulesPath
        {
            get
            {
                return AppPath.Combine("Modules");
            }
        }

        public static string TemplatePath
        {
            get
            {
                return AppPath.Combine("Template");
            }
        }

        public static string TemplateGridPath
        {
            get
            {
                // The trailing backslash is kept, so the result ends in a separator, e.g.
                // "<AppPath>\Template\Grid\".
                return AppPath.Combine("Template\\Grid\\");
            }
        }



    }
}
