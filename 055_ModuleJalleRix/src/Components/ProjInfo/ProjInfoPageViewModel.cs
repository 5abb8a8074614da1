/*
 * Shows a project's info record on a page and passes each edit made there to
 * dbProject.Am.SetProperty. The constructor takes the config and info from dbProject and puts the
 * info into a lazily built editor view model. It then subscribes to the info's change events, and
 * each qualifying change sends the editor's old and refreshed values onward. Save copies a
 * rich-edit control's text into one info field.
 */
using DevExpress.Xpf.RichEdit;
using System;
using System.ComponentModel;
using Unity;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.Undo;
using AlriVik.Frame.ViewModel;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.ProjInfo
{
    public class ProjInfoPageViewModel : PageViewModel
    {
        private EditValuePageViewModel<ZALRIZA.AppBase.Model.WandH.ProjectInfo> _VmPInfo;
        public ZALRIZA.AppBase.Model.WandH.ProjectConfig PConfig { get; set; }
        public ZALRIZA.AppBase.Model.WandH.ProjectInfo PInfo { get; set; }

        /// <summary>
        /// Built from the XAML resource path on first access, then reused.
        /// </summary>
        public EditValuePageViewModel<ZALRIZA.AppBase.Model.WandH.ProjectInfo> VmPInfo
            => _VmPInfo ?? (_VmPInfo = Container.PConfigFactorCombin<EditValuePageViewModel<ProjectInfo>, ProjectInfo>(AppDir.ResourceMVUriTemplate + @"ProInfo/Proinfo.Main.xaml"));

        public ProjInfoPageViewModel(Unity.IUnityContainer Container)
            : base(Container)
        {
            PConfig = dbProject.PConfig;
            PInfo = dbProject.PInfo;
            VmPInfo.EditValue.SetValue(PInfo);

            PInfo.PropertyChanged += (s, e) =>
            {
                // Changes raised while the view is hidden are ignored.
                if (!View.IsVisible)
                    return;

                // Also skips changes while an action is executing, and properties that have no
                // setter.
                if (dbProject.Am.ActionIsExecuting || !VmPInfo.EditValue.RefsheValue.GetType().GetProperty(e.PropertyName).CanWrite)
                    return;
                // Both values are read by reflection, using the changed property's name.
                var odlv = VmPInfo.EditValue.OldValue.GetType().GetProperty(e.PropertyName).GetValue(VmPInfo.EditValue.OldValue);
                var newv = VmPInfo.EditValue.RefsheValue.GetType().GetProperty(e.PropertyName).GetValue(VmPInfo.EditValue.RefsheValue);
                dbProject.Am.SetProperty(PInfo, e.PropertyName, newv, odlv);

                Console.WriteLine("ProjInfoPageViewModel  " + e.PropertyName);
            };
        }

        public void Save(RichEditControl re)
        {
            // Text gives the control's plain text, so any formatting is not stored.
            PInfo.BianZhiShuoMing = re.Text;
        }
    }
}
