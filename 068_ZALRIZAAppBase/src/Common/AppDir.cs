/*
 * Resolves the application's fixed folders and resource locations from the current AppDomain's
 * base directory. Config, Log, FactorFile, QdanDLL, Plugin and Source are concatenated straight
 * onto BaseDir and end with a backslash. The module resource paths go through Path.Combine under
 * BaseModelDir and end without one. Only QdanDLL, Plugin and Source touch the disk: each read
 * creates the folder when it is missing, and every other property just computes a string.
 */
using System;
using System.IO;

namespace ZALRIZA.AppBase.Common
{
    public class AppDir
    {
        /// <summary>
        /// Relative to BaseDir and written with a Windows backslash; BaseModelDir and every
        /// Resource path below build on it.
        /// </summary>
        public const string ModelDir = "Modules\\Module.JalleRix";

        /// <summary>
        /// 当前应用程序的基目录
        /// </summary>
        public static string BaseDir
        {
            get
            {
                return System.AppDomain.CurrentDomain.BaseDirectory;
            }
        }
        /// <summary>
        /// For a base directory B this gives B\Modules\Module.JalleRix; Path.Combine inserts a
        /// separator only when B does not already end with one.
        /// </summary>
        public static string BaseModelDir => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, ModelDir);

        /// <summary>
        /// 消耗量文件路径
        /// </summary>
        public static string FactorFile
        {
            get
            {
                return BaseDir + "FactorFile\\";
            }
        }



        /// <summary>
        /// 当前程序的绝对路径
        /// </summary>
        public static string AppExeFullPath => System.IO.Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase,
       AppDomain.CurrentDomain.SetupInformation.ApplicationName);

        /// <summary>
        /// 当前应用程序下的Config文件夹路径
        /// </summary>
        public static string Config => $"{BaseDir}Config\\";
        /// <summary>
        /// 系统的缓存路径
        /// </summary> 
        public static string SystemTemp => global::System.Environment.GetEnvironmentVariable("TEMP");


        /// <summary>
        /// 当前应用程序下的Log文件夹路径
        /// </summary>
        public static string Log => $"{BaseDir}Log\\";
        /// <summary>
        /// 当前模块资源路径
        /// </summary>
        public static string Resource => Path.Combine(BaseModelDir, "Resource");
        /// <summary>
        /// 定额及系统资源路径
        /// </summary>
        public static string ResourceFounDLL => Path.Combine(BaseModelDir, "Resource\\FounDLL");
        /// <summary>
        /// 定额及系统资源的模板路径
        /// </summary>
        public static string ResourceTemplate => Path.Combine(BaseModelDir, "Resource\\Template");


        /// <summary>
        /// A WPF pack URI into the Module.JalleRix assembly's Template resources, not a disk path,
        /// so it cannot be handed to file APIs.
        /// </summary>
        public static string ResourceMVUriTemplate => "pack://application:,,,/Module.JalleRix;component/Resource/Template/";
        /// <summary>
        /// 项目经常使用的插件
        /// </summary>
        public static string QdanDLL
        {
            get
            {
                string path = BaseDir + "QdanDLL\\";
                if (!Directory.Exists(path))
                {
                    // CreateDirectory also creates missing parent folders; any failure here
                    // surfaces as an exception from the property getter.
                    Directory.CreateDirectory(path);
                }
                return BaseDir + "QdanDLL\\";
            }
        }
        /// <summary>
        /// 当前应用程序下的Plugin文件夹路径
        /// </summary>
        public static string Plugin
        {
            get
            {
                string path = BaseDir + "Plugin\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return BaseDir + "Plugin\\";
            }
        }




        /// <summary>
        /// 当前应用程序下的Source文件夹路径
        /// </summary>
        public static string Source
        {
            get
            {
                string path = BaseDir + "Source\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return BaseDir + "Source\\";
            }
        }

    }
}
