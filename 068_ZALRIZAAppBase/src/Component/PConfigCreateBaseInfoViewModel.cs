/*
 * Drives the edit page for a new project's base settings. The constructor seeds EditValue with a
 * default ProjectConfig, sets the layout template, and takes the starting DbPath from the saved
 * default project directory, or the Desktop. DbPathButtenEdit builds a button editor bound to
 * DbPath whose button opens the folder dialog. A chosen folder updates DbPath and is saved as the
 * new default directory, so later pages start there.
 */
using System;
using AlriVik.Frame.ViewModel;
using AlriVik.Frame.Controls;
using System.ComponentModel.DataAnnotations;
using ZALRIZA.AppBase.Common;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Collections.Generic;
using AlriVik.Frame;
using DevExpress.Xpf.Editors;
using System.Windows;
using ZALRIZA.AppBase.Component.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Component
{
    /// <summary>
    ///视图模型
    /// </summary>
    public class PConfigCreateBaseInfoViewModel : EditValuePageViewModel<ProjectConfig>
    {
        /// <summary>
        /// 新建定额
        /// </summary>
        public new ProjectConfig pConfig { get; set; } = new ProjectConfig().Default;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="Container"></param>
        public PConfigCreateBaseInfoViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            this.TemplateLyaout = AppDir.ResourceMVUriTemplate + "Options\\Create.option.edit.xaml";

            EditValue.SetValue(pConfig);
            // The Desktop is used only when the stored directory is null; an empty string is kept
            // as it is.
            this.DbPath = ProjectBase.Instance.RecentDocumentHelp.Config.DefaultProjectDirectory ??
                Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }


        private string _DbPath;
        public string DbPath
        {
            get { return _DbPath; }
            set { this.SetProperty(ref _DbPath, value); }
        }


        public BaseEdit DbPathButtenEdit()
        {
            var be = new ButtonEdit();
            // Read-only, so the path changes only through the folder dialog; the binding resolves
            // against the DataContext set next, and it refreshes because SetProperty raises change
            // notification.
            be.IsReadOnly = true;
            be.DataContext = this;
            be.SetBinding(ButtonEdit.EditValueProperty, new System.Windows.Data.Binding("DbPath"));
            be.DefaultButtonClick += (s, e) =>
            {
                ShowFilderDialog();
            };
            return be;
        }

        /// <summary>
        /// 显示模型文件夹选择框
        /// </summary>
        public void ShowFilderDialog()
        {

            FileDialog.FolderBrowserDialog(f =>
            {
                this.DbPath = f;
                // Saving right away makes the chosen folder the starting point for later instances
                // of this page.
                ProjectBase.Instance.RecentDocumentHelp.Config.DefaultProjectDirectory = f;
                ProjectBase.Instance.RecentDocumentHelp.Save();
            });
        }

        /// <summary>
        /// The list is fetched again on every read; nothing is cached.
        /// </summary>
        public List<FoundAdvFile> FoundAdvSource { get { return FoundDllManager.GetFoundAdvFiles(); } }
    }
}
