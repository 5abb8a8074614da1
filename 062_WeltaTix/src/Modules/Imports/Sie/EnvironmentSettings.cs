/*
 * Fixed country flags: Sweden reports true, while Norway and Denmark report false.
 */
namespace WeltaTix.Modules.Imports.Sie
{
    public class EnvironmentSettings
    {
        public static bool IsSweden => true;
        public static bool IsNorway => false;
        public static bool IsDenmark => false;
    }
}
