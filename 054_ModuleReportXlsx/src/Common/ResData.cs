/*
 * Provides the module's temporary and resource paths. The temp folders sit under the system temp
 * directory, one pair per open project. The static constructor creates them on first use of the
 * class, and ClreaTempDir empties them.
 */
using System.IO;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;

namespace Module.ReportXlsx.Common
{
    public class ResData
    {
        static ResData()
        {
            if (!Directory.Exists(ReportTempReportDir))
            {
                Directory.CreateDirectory(ReportTempReportDir);
            }
            if (!Directory.Exists(ReportTempExchangeDir))
            {
                Directory.CreateDirectory(ReportTempExchangeDir);
            }
        }
        static string _ReportTempDir => Path.Combine(AppDir.SystemTemp, "zy.slsd.report");
        /// <summary>
        /// With no project open, the suffix is empty and both temp paths equal the shared base
        /// folder. The paths are recomputed on every read, so they follow whichever project is
        /// open.
        /// </summary>
        public static string ReportTempReportDir => Path.Combine(_ReportTempDir, ProjectBase.Instance.DbProject == null ? "" : ProjectBase.Instance.DbProject.PInfo.ID + "report");
        public static string ReportTempExchangeDir => Path.Combine(_ReportTempDir, ProjectBase.Instance.DbProject == null ? "" : ProjectBase.Instance.DbProject.PInfo.ID + "copy");
        public static void ClreaTempDir()
        {
            if (Directory.Exists(ReportTempExchangeDir))
            {
                // Only files are removed. A file that cannot be deleted, e.g. one still in use, is
                // skipped silently.
                foreach (var item in Directory.GetFiles(ReportTempExchangeDir))
                {
                    try
                    {
                        File.Delete(item);
                    }
                    catch
                    {
                    }
                }
            }
            if (Directory.Exists(ReportTempReportDir))
            {
                foreach (var item in Directory.GetFiles(ReportTempReportDir))
                {
                    try
                    {
                        File.Delete(item);
                    }
                    catch
                    {
                    }
                }
            }
        }
        public static string ResourcePath => Path.Combine(AppDir.BaseDir, "Modules\\Module.ReportXlsx\\Resource");
        public static string ResourceTemplate(string template)
        {
            // Builds a WPF pack URI into this assembly, e.g. "a.xlsx" gives
            // .../Resource/Template/a.xlsx.
            return $"pack://application:,,,/Module.ReportXlsx;component/Resource/Template/{template}";
        }
    }
}
