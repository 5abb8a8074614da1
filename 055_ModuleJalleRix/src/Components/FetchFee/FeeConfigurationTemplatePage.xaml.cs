/*
 * View model behind a radio-list dialog for picking a FACTemplate. The list's edit value is bound
 * to Data through a converter that turns a template into its ID and an ID back into the matching
 * template. Each set of Data raises OnDataChanged. ShowDialog builds the view model from the
 * container, preselects the passed template and reports a DialogResult of true only when a
 * different template is applied.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Undo = ZALRIZA.Undo;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.Undo.Actions;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using DevExpress.Xpf.Editors;
using ZALRIZA.AppBase.Common.Calculate;
using MahApps.Metro.IconPacks;
using DevExpress.Mvvm.Native;
using ZALRIZA.AppBase.Model.FactorSetting;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;

namespace Module.JalleRix.Components.FetchFee
{
    public class FeeTemplate1PageViewModel : PageViewModel
    {
        public EventHandler<FACTemplate> OnDataChanged;
        public FACTemplate _data;
        public FACTemplate Data
        {
            get => _data;
            set
            {
                // OnDataChanged fires after every assignment, carrying the new value.
                SetProperty(ref _data, value, nameof(Data));
                OnDataChanged?.Invoke(this, value);
            }
        }
        public bool _Test;
        public bool Test
        {
            get => true;
            set => SetProperty(ref _Test, value, nameof(Test));
        }
        public ListBoxEdit ListControl { get; set; } = new ListBoxEdit();
        public FeeTemplate1PageViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            ListControl.StyleSettings = new RadioListBoxEditStyleSettings();
            ListControl.ItemsSource = DbFactorSetting.Instance.FeeTemplates.ToList();
            ListControl.DisplayMember = nameof(FACTemplate.Name);
            ListControl.ValueMember = "ID";
            ListControl.SetBinding(BaseEdit.EditValueProperty, new Binding(nameof(Data)) { Converter = new ValueConverter() });
        }
        public class ValueConverter : IValueConverter
        {
            /// <summary>
            /// Snapshot of the templates taken when the converter is created, so templates added
            /// later are not found by ConvertBack.
            /// </summary>
            private List<FACTemplate> _source = DbFactorSetting.Instance.FeeTemplates.ToList();
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if(value is FACTemplate m)
                    return m.ID;
                if (value is string s)
                    return s;
                return value;
            }
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // An ID with no matching template is returned unchanged.
                var g = _source.Where(m => m.ID == value.ToString()).FirstOrDefault();
                return g ?? value;
            }
        }

        public static AlriVik.Frame.EditForm.IDialog ShowDialog(Unity.IUnityContainer Container
            ,FACTemplate tmp)
        {
            // The original ID is captured up front, so tmp must not be null.
            var tmp_id = tmp.ID;
            bool dia_res = false;
            var gv = Container.Factor<PageViewModelFactory, FeeTemplate1PageViewModel>(
            a => { a.Register<FeeConfigurationTemplatePage, FeeTemplate1PageViewModel>(); a.Combin(); });
            gv.Data = tmp;
            gv.Test = true;
            var editFrom = new AlriVik.Frame.EditForm.EditPanel(gv.VmFactor.View)
            {
                Caption = "选择编制模式",
            };
            editFrom.CreateRCmd("应用", dia =>
            {
                // DialogResult is true only when the applied template's ID differs from the
                // original; closing with the other button leaves it unset.
                dia_res = tmp_id != gv.Data.ID;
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
