using System;
using System.IO;
using System.Windows;

namespace AlriVik.Infrastucture.Common
{
    public static class ResourceHelper
    {
        /// <summary>
        /// Whether a pack URI names a resource compiled into its assembly.
        /// </summary>
        public static bool ResourceExists(Uri uri)
        {
            try
            {
                return Application.GetResourceStream(uri) != null;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
