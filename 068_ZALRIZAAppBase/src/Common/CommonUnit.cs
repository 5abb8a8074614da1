/*
 * Maps a row's code prefix to its MMMSA category and launches external processes through
 * Process.Start.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;


namespace ZALRIZA.AppBase.Common
{
    using Directory = System.IO.Directory;
    public static class CommonUnit
    {
        //对话框
        public const string PorjectFilter = "项目文件（*.hs）|*.hs";
        //默认定额文件名
        public const string DEFALUTFOUNDLLNAME = "水利部[2002]、隧洞掘进定额(TBM)、河北(2004)安徽(2008)新疆(2005)、水文.dll";
        /// <summary>
        /// Every letter U is stripped first and the next two characters decide the category; for
        /// example URG01 becomes RG01, whose prefix RG maps to Manual.
        /// </summary>
        public static MMMSA GetRowMMMSA(this string FullCode)
        {
            try
            {
                if (string.IsNullOrEmpty(FullCode))
                {
                    return MMMSA.None;
                }
                // The length check runs before U is removed, so UU passes it, becomes empty and
                // makes Substring throw; the catch turns that into None.
                if (FullCode.Length < 2)
                {
                    return MMMSA.None;
                }

                var type = FullCode.Replace("U", "").Substring(0, 2);
                switch (type)
                {
                    case "RG":
                        return MMMSA.Manual;
                    case "CL":
                        return MMMSA.Material;
                    case "JX":
                        return MMMSA.Machine;
                    case "QT":
                        return MMMSA.FQT;
                    case "PH":
                        return MMMSA.Assort;
                    case "BY":
                        return MMMSA.Semi;
                    case "DE":
                        return MMMSA.Foundation;
                    // XQ and QT both map to FQT.
                    case "XQ":
                        return MMMSA.FQT;
                    case "BD":
                        return MMMSA.AdFoundation;
                    case "DJ":
                        return MMMSA.Electric;
                    case "FJ":
                        return MMMSA.Wind;
                    case "SJ":
                        return MMMSA.Water;
                    default:
                        return MMMSA.None;
                }
            }
            catch (Exception)
            {
                return MMMSA.None;
            }
        }
        public static void ProcessStart(string args)
        {
            Process process = new Process();
            // The whole string is taken as the file name to start, not as arguments to another
            // program.
            var processStartInfo = new ProcessStartInfo(args);
            process.StartInfo = processStartInfo;
            process.Start();
        }

        public static void OpenQQ(string qq = "12345678")
        {
            // The number is inserted into the query of a fixed web address, and
            // Process.Start(string) hands that address to the shell.
            var celue = $"http://wpa.qq.com/msgrd?v=3&uin={qq}&site=qq&menu=yes";
            Process.Start(celue);
        }
    }
}
