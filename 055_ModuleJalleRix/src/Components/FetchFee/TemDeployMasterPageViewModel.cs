/*
 * View model behind a radio-list dialog for picking a FeeTemDeploy entry for a given FACTemplate.
 * Setting FACTemplate fills the list with FeeTemDeployMaster entries of the same template Type and
 * resets Data to the first FeeTemDeploy of that Type. The list's edit value is bound to Data
 * through a converter between entries and their IDs. ShowDialog reports a DialogResult of true
 * only when a different entry is applied.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.Undo.Actions;
using MahApps.Metro.IconPacks;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Data;
using Undo = ZALRIZA.Undo;
using System.ComponentModel;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;
using System.Windows.Controls;

namespace Module.JalleRix.Components.FetchFee
{
    public class TemDeployMasterPageViewModel : PageViewModel
    {
        public FeeTemDeploy _data;
        public FeeTemDeploy Data
        {
            get => _data;
            set => SetProperty(ref _data, value, nameof(Data));
        }
        private FACTemplate fACTemplate;

        public FACTemplate FACTemplate
        {
            get { return fACTemplate; }
            set { 
                // The setter needs a non-null template whose Type has at least one FeeTemDeploy
                // entry, because First throws otherwise; any earlier selection is replaced by that
                // default.
                SetProperty(ref fACTemplate, value, nameof(FACTemplate));
                ListControl.ItemsSource = DbFactorSetting.Instance.FeeTemDeployMaster.Where(m => m.FAC_Template_Type == value.Type).ToList();
                Data = DbFactorSetting.Instance.FeeTemDeploy.First(m => m.FAC_Template_Type == FACTemplate.Type);
            }
        }

        public ListBoxEdit ListControl { get; set; } = new ListBoxEdit();
        public TemDeployMasterPageViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            ListControl.StyleSettings = new RadioListBoxEditStyleSettings();
            ListControl.DisplayMember = nameof(FeeTemDeploy.Name);
            ListControl.ValueMember = "ID";
            ListControl.SetBinding(BaseEdit.EditValueProperty, new Binding(nameof(Data)) { Converter = new ValueConverter() });
        }
        /// <summary>
        /// Resets Data the same way the FACTemplate setter does, so FACTemplate must already be
        /// set.
        /// </summary>
        public void SetDefaultData()
        {
            Data = DbFactorSetting.Instance.FeeTemDeploy.First(m => m.FAC_Template_Type == FACTemplate.Type);
        }
        public class ValueConverter : IValueConverter
        {
            /// <summary>
            /// IDs are looked up in FeeTemDeployMaster, the list the radio items come from, not in
            /// the FeeTemDeploy set used for the defaults; the snapshot is taken once, when the
            /// converter is created.
            /// </summary>
            private List<FeeTemDeploy> _source = DbFactorSetting.Instance.FeeTemDeployMaster.ToList();
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (value is FeeTemDeploy m)
                    return m.ID;
                if (value is string s)
                    return s;
                return value;
            }
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // A cleared selection maps to null instead of reaching ToString.
                if (value == null) return null;
                var g = _source.Where(m => m.ID == value.ToString()).FirstOrDefault();
                return g ?? value;
            }
        }

        public static AlriVik.Frame.EditForm.IDialog ShowDialog(Unity.IUnityContainer Container
            , FeeTemDeploy tmp,FACTemplate fact)
        {
            var tmp_id = tmp.ID;
            bool dia_res = false;
            var gv = Container.Factor<PageViewModelFactory, TemDeployMasterPageViewModel>(
            a => { a.Register<FeeConfigurationTemplatePage, TemDeployMasterPageViewModel>(); a.Combin(); });
            // FACTemplate must be set first: its setter fills the list and picks a default, and
            // the next line then replaces that default with the passed entry.
            gv.FACTemplate = fact;
            gv.Data = tmp;
            var editFrom = new AlriVik.Frame.EditForm.EditPanel(gv.VmFactor.View)
            {
                Caption = "选择工程性质",
            };
            editFrom.CreateRCmd("应用", dia =>
            {
                dia_res = tmp_id != gv.Data.ID;
                // True only when the applied entry's ID differs from the one passed in.
                editFrom.DialogResult = tmp_id != gv.Data.ID;
                dia.Close();
            });
            editFrom.CreateRCmd("关闭", dia =>
            {
                dia.Close();
            });
            editFrom.ToForm(500, 400).ShowDialog();
            editFrom.DataContext = gv;
            return editFrom;
        }
    }
}
