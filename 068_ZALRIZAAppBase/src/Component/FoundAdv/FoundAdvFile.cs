/*
 * Holds the descriptive fields of one quota file entry, as listed by
 * FoundDllManager.GetFoundAdvFiles for the project-creation page, with no behaviour of its own.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using Microsoft.Win32;
using AlriVik.Frame.ViewModel;
using System.ComponentModel;
using System.Reactive.Linq;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FoundAdv;


namespace ZALRIZA.AppBase.Component.FoundAdv
{
    /// <summary>
    /// 定额文件信息
    /// </summary>
    public class FoundAdvFile
    {
        public string Province { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public string Path { get; set; }

        public int ODR { get; set; }
    }

}
