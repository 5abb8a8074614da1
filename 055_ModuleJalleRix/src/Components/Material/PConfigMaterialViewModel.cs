/*
 * Edits the project's ProjectConfig on the material options page and opens a dialog for editing
 * the main-material calculation formula. The constructor loads PConfig into the edit value and
 * forwards each PropertyChanged of the config to ConfigChangedCommand. ButtonEditCommand1 runs
 * MaterialExpress, whose Apply button writes the formula back to the config and the formula
 * manager. It then runs a sample calculation and notifies ConfigChangedCommand again.
 */
using ZALRIZA.AppBase;
using Module.JalleRix.Common;
using System;
using System.Linq;
using System.Text;
using ZmChunk = ZALRIZA.BasicDevelopmentKit.JsonHelp;
using AlriVik.Frame.ViewModel;
using AlriVik.Frame.EditForm;
using Unity;
using ZALRIZA.AppBase.Model.WandH;
using Prism.Commands;
using ZmKit = ZALRIZA.BasicDevelopmentKit.JsonHelp;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Common;

namespace Module.JalleRix.Components.Material
{
    //材料配置界面的视图模型
    public class PConfigMaterialViewModel : EditValuePageViewModel<ProjectConfig>
    {
        public PConfigMaterialViewModel(IUnityContainer Container) : base(Container)
        {

            //为了让VmToobar界面能够显示编辑的属性,将模板布局器换为原来的材料布局器
            this.TemplateLyaout = AppDir.ResourceMVUriTemplate + @"Options\Material.option.edit.xaml";
            EditValue.SetValue(dbProject.PConfig);
            dbProject.PConfig.PropertyChanged += CurrentValue_PropertyChanged;
        }

        private DelegateCommand<object> _ButtonEditCommand1;
        /// <summary>
        /// 测量计算编辑按钮命令
        /// </summary>
        public DelegateCommand<object> ButtonEditCommand1
        {
            get
            {
                // Created on first read and cached in _ButtonEditCommand1.
                return _ButtonEditCommand1 ?? (_ButtonEditCommand1 = new DelegateCommand<object>(o =>
                {
                    MaterialExpress();
                }));
            }
        }

        private void CurrentValue_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Null-conditional, so changes raised while ConfigChangedCommand is unset are dropped.
            ConfigChangedCommand?.Execute(e);
        }

        //材料编辑计算公式
        public void MaterialExpress()
        {
            // The editor view model is disposed once the dialog closes, because ShowDialog blocks
            // until then.
            using (var vm = Container.Resolve<MaterialFormulaEditorPageViewModel>())
            {

                var VmExpression = vm.VmEditPage;
                var board = new EditPanel(vm.View) { Caption = "主要材料计算公式" };
                var ckb = new DevExpress.Xpf.Editors.CheckEdit() { Content = "根据公式在材料界面显示手输列", IsChecked = true };
                board.AddElementToBtnPanel(ckb, System.Windows.Controls.Dock.Right);
                board.CreateRCmd("应用", dia =>
                {
                    // Nothing is written unless vm.check() passes. The config formula is set
                    // first, then the manager's Source is replaced with the queried formulas.
                    if (vm.check())
                    {
                        //将表达式更新到工作项配置
                        dbProject.PConfig.MaterialMasterCalculateFormula = VmExpression.Formula;

                        //刷新公式到管理器
                        dbProject.MaterFormulaManage.Source = vm.QueryFormuals.ToList();


                        //最大化练习计算
                        var m = new RcjMaterial();
                        // A throwaway material with every input set to 100 is run through
                        // Material_Single and printed to the console through the JsonHelp Convert.
                        // It is not added to the project data.
                        m.ID = GenerateCode.GuidMumber;
                        m.OriginalPrice = 100;
                        m.StorageFeeRate = 100;
                        m.ShippingFeeRate = 100;
                        m.TransportFeePerTon = 100;
                        m.UnitGrossWeight = 100;
                        m.ToSiteFee = 100;
                        m.IsMainMaterial = true;
                        dbProject.Calculates.Material_Single(m);
                        Console.WriteLine(ZmChunk.Convert(m));


                        // With the checkbox ticked, which is its default, the editor switches to
                        // showing all input items.
                        if (ckb.IsChecked == true)
                        {
                            vm.changedShowItems(MaterialFormulaEditorPageViewModel.ShowType.VisibleAllInput);
                        }

                        ConfigChangedCommand?.Execute(vm);
                    }

                });
                board.CreateRCmd("关闭", dia => dia.Close());
                // Opens a fixed 700 by 700, non-resizable modal window centred on the screen.
                board.ToForm(700, 700, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen).ShowDialog();
            }

        }
    }

}
