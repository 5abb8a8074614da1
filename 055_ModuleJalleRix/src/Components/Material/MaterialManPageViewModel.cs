/*
 * Hosts the material management page. It lazily creates and links its parts: the material grid,
 * the transport grid, the price-adjust page, the options and the project material config. Each
 * part is built on first access and then cached in its field. The constructor connects them: the
 * adjust page's apply command, current-row changes on the grid, and config changes that rebuild
 * the formula columns and rerun the master calculation. ShowTransportView works out from the
 * project config and the focused material whether the transport view is visible. WidthConverter
 * passes a bound integer through unchanged.
 */
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using MahApps.Metro.IconPacks;
using Module.JalleRix.Common;
using Prism.Commands;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.DataView;
using AlriVik.Common.Attribute;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Common;
using AutoMapper;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Common.Calculate;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.Material
{
    public class MaterialManPageViewModel : PageViewModel
    {
        private MaterialTransportViewModel _VmMaterialTransport;
        private MaterialAdjustPricePageViewModel _VmMaterialAdjust;
        MaterialOptionViewModel _MaterialOptionViewModel;
        PConfigMaterialViewModel _PConfigViewModel;

        public MaterialFrameGrid _VmMaterial;  // 注意这里注释严禁使用循环初始化

        /// <summary>
        ///  材料主页面20180423 改用RCJ_Material_Frame来重合使用材料的相关方法
        /// </summary>
        public MaterialFrameGrid VmMaterial => _VmMaterial ?? (_VmMaterial = VmUnity.Instance.NewRcjMaterialFrame as MaterialFrameGrid);

        /// <summary>
        /// The transport view model is built on the material grid and gets its own toolbar and CRUD
        /// component. It is created once, on first read.
        /// </summary>
        public MaterialTransportViewModel VmMaterialTransport =>
            _VmMaterialTransport ?? (_VmMaterialTransport = new MaterialTransportViewModel(VmMaterial).UseComponent(new ToolBarMaterialTransport(Container), new GridCRUD(), Container)
                as MaterialTransportViewModel);
        public MaterialOptionViewModel VMMaterialOption => _MaterialOptionViewModel ?? (_MaterialOptionViewModel = new MaterialOptionViewModel(Container));
        public PConfigMaterialViewModel VMPConfig => _PConfigViewModel ?? (_PConfigViewModel = Container.PConfigFactorCombin<PConfigMaterialViewModel>());
        /// <summary>
        /// The factory first registers the page with its view model and then combines them. The
        /// result is cached, so this runs only once.
        /// </summary>
        public MaterialAdjustPricePageViewModel VmMaterialAdjust => _VmMaterialAdjust ?? (_VmMaterialAdjust = Container.Factor<PageViewModelFactory, MaterialAdjustPricePageViewModel>(
            a =>
            {
                a.Register<MaterialAdjustPricePage, MaterialAdjustPricePageViewModel>();
                a.Combin();
            }));

        public Visibility ShowTransportView => showTransportView();
        /// <summary>
        /// In All mode the adjustment covers every row the grid's view currently shows, after
        /// filter and sort. Otherwise it covers only the selected rows.
        /// </summary>
        IEnumerable<RollbackItem> VmMaterialAdjustAdjustMode
        {
            get
            {
                if (VmMaterialAdjust.AdjustMode == (int)MaterialAdjustPricePageViewModel.AdjustMaterialMode.All)
                    return VmMaterial.DataSource.SourceView.Cast<RollbackItem>();
                else
                    return VmMaterial.SelectedItems.Cast<RollbackItem>();
            }
        }

        public MaterialManPageViewModel(Unity.IUnityContainer Container)
            : base(Container)
        {
            // ApplayArgsCommand 
            VmMaterialAdjust.ApplayArgsCommand = new DelegateCommand(() =>
            {
                VmMaterialAdjust.ApplayMaterialAdjust(VmMaterial, VmMaterialAdjustAdjustMode);
            });

            // Visibility depends on the focused row, so each change of current item re-raises
            // ShowTransportView.
            VmMaterial.GridControl.CurrentItemChanged += (s, e) =>
            {
                // raise ui properties changed
                VmMaterialCurrentItemChanged();
            };
            VMPConfig.ConfigChangedCommand = new DelegateCommand<object>((a) =>
                {
                    ConfigChangedCommand(a);
                }
                );
            // The formula columns are generated once here and again on every config change.
            VmMaterial.generate_MasterFormual_columns();
        }

        /// <summary>
        /// The steps run in order: the columns are rebuilt for the new config, then the bound
        /// visibility is re-read, then the master materials are recalculated.
        /// </summary>
        void ConfigChangedCommand(object a)
        {
            VmMaterial.generate_MasterFormual_columns();
            RaisePropertyChanged("ShowTransportView");
            CalOnce.MaterialMaster_CALL();
        }

        void VmMaterialCurrentItemChanged()
        {
            RaisePropertyChanged("ShowTransportView");
        }

        /// <summary>
        /// The view is Visible only in 单个计算 mode, and then only when the show setting is Always or
        /// the focused row is a main material. For example, in 单个计算 mode, with a setting other than
        /// Always and a focused row that is not a main material, the result is Collapsed. Every
        /// other calculate mode gives Collapsed.
        /// </summary>
        Visibility showTransportView()
        {

            if (this.dbProject.PConfig.MaterialMasterCalculateMode == MaterialMasterCalculate.单个计算)
            {
                if (dbProject.PConfig.MaterialTransportShowModel == MaterialTransportShow.Always)
                {
                    return Visibility.Visible;
                }
                else
                {
                    // The null check on FocusedRow comes before FocusedValue is read.
                    if (VmMaterial.FocusedRow != null && VmMaterial.FocusedValue.IsMainMaterial)
                    {
                        return Visibility.Visible;
                    }
                }
            }

            return Visibility.Collapsed;
        }

        public override void Dispose()
        {
            // Reading VmMaterialTransport here creates the transport view model if it was never
            // accessed, so it can be created just to be disposed.
            VmMaterial.Dispose();
            VmMaterialTransport.Dispose();
        }
    }

    public class WidthConverter : IValueConverter
    {
        /// <summary>
        /// 计算得到列宽
        /// </summary>
        /// <param name="value">绑定源属性值</param>
        /// <param name="targetType">绑定目标属性的类型</param>
        /// <param name="parameter">转换器参数</param>
        /// <param name="culture">识别区域信息</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The value is unboxed straight to Int32, so the bound value must be a boxed int. A
            // null, or a boxed double or long, throws.
            return (Int32)value;
        }

        /// <summary>
        /// 计算得到属性值
        /// </summary>
        /// <param name="value">绑定目标属性值</param>
        /// <param name="targetType">绑定源属性的类型</param>
        /// <param name="parameter">转换器参数</param>
        /// <param name="culture">识别区域信息</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
