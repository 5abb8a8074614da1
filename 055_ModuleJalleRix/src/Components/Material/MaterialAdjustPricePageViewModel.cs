/*
 * View model for a dialog that changes one chosen field on a set of material rows in one step. The
 * user selects a field from AdjustFiledItems by its Name into AdjustFiled and enters a value in
 * AdjustArgs. ApplayMaterialAdjust reads the type of the RcjMaterial property with that name to
 * choose how the input is checked and converted. It then hands the items to SetPropertyValue or
 * SetPropertyValueFormula, which edit and save each item through frame.CRUD, with
 * CalOnce.CalculatesAll passed before and after.
 */
using System;
using System.Collections.Generic;
using ZALRIZA.AppBase.FrameCore;
using Unity;
using System.Collections;
using System.Linq;
using System.Reflection;
using AlriVik.Frame.EditForm;
using System.Windows;
using AlriVik.Frame.ViewModel;
using AlriVik.Frame;
using System.ComponentModel;
using AlriVik.Frame.Controls;
using Prism.Commands;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Common.Core;
using ZALRIZA.Undo;
using ZALRIZA.AppBase.DbCore;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.Material
{
    public class MaterialAdjustPricePageViewModel : PageViewModel
    {

        public class MaterialFiled { 
        public string Name { get; set; }
            public string DisplayName { get; set; }
            public string Description { get; set; }
        }

        public int AdjustMode { get; set; }

        public enum AdjustMaterialMode { 
        [Description("当前选择的材料")]
        Select=0,
            [Description("当前列表中的材料")]
            All=1
        }
        /// <summary>
        /// Turns each AdjustMaterialMode member into an anonymous {ID, Name} pair, with its
        /// Description text as Name or the member name if none; Select yields ID 0 and All yields
        /// ID 1.
        /// </summary>
        public IQueryable AdjustMaterialModeSource => Enum.GetNames(typeof(AdjustMaterialMode)).Select(x => typeof(AdjustMaterialMode).GetMember(x).First()).Select(x => new { ID = (int)Enum.Parse(typeof(AdjustMaterialMode), x.Name), Name = x.GetCustomAttribute<DescriptionAttribute>()?.Description ?? x.Name }).AsQueryable();

        private string _AdjustFiled;

        public string AdjustFiled
        {
            get { return _AdjustFiled; }
            // ArgInformation is derived from the selected field, so a change to it is raised here
            // as well.
            set { SetProperty(ref _AdjustFiled, value, "AdjustFiled"); RaisePropertyChanged("AdjustArgsDisplay"); RaisePropertyChanged("ArgInformation"); }
        }

        /// <summary>
        /// Matches AdjustFiled against MaterialFiled.Name; yields null when nothing is selected or
        /// the name is not in the list, which ApplayMaterialAdjust treats as no input.
        /// </summary>
        private MaterialFiled ConvertAdjustField { get => AdjustFiledItems.FirstOrDefault(m => m.Name == AdjustFiled?.ToString()); }

        //参数
        public object AdjustArgs { get; set; }

        public string AdjustArgsDisplay => $"调整为";

        private void ArgError()
        {
            AlriVik.Frame.Controls.Messagebox.MessageShow("参数输入不正确，请参照说明重新输入",System.Windows.MessageBoxImage.Warning);
        }

        public string PropertyInformation=>string.Join("\r\n",  AdjustFiledItems.Select(m=> $"<Span Foreground=\"LightGreen\">「{m.DisplayName}」</Foreground> 调整材料的{m.DisplayName}字段"));

        public string ArgInformation => $"调整{ConvertAdjustField?.DisplayName}{ConvertAdjustField?.Description}";

        public DelegateCommand ApplayArgsCommand { get; set; }

        /// <summary>
        /// Which branch applies is decided by the property type on RcjMaterial, not by these
        /// descriptions, so each Name must exist there.
        /// </summary>
        public IEnumerable<MaterialFiled> AdjustFiledItems { get; set; } = new List<MaterialFiled>()
        {
           new MaterialFiled(){Name="Price",DisplayName="预算价",Description= "可直接输入数值或公式如：1,+1，*1，/1等" },
            new MaterialFiled(){Name="OriginalPrice",DisplayName="原价" ,Description= "可直接输入数值或公式如：1,+1，*1，/1等"},
            new MaterialFiled(){Name="GongYingJia",DisplayName="供应价" ,Description= "可直接输入数值或公式如：1,+1，*1，/1等"},
            new MaterialFiled(){Name="UnitGrossWeight",DisplayName="单位毛重" ,Description= "可直接输入数值或公式如：1,+1，*1，/1等"},
            new MaterialFiled(){Name="PackagingFee",DisplayName="包装费" ,Description= "可直接输入数值或公式如：1,+1，*1，/1等"},
            new MaterialFiled(){Name="TransportFee",DisplayName="运杂费" ,Description= "可直接输入数值或公式如：1,+1，*1，/1等"},
            new MaterialFiled(){Name="TransportFeePerTon",DisplayName="每吨运杂费" ,Description= "可直接输入数值或公式如：1,+1，*1，/1等"},
            new MaterialFiled(){Name="StorageFeeRate",DisplayName="运输保险费费率" ,Description= "可直接输入数值或公式如：1,+1，*1，/1等"},
            new MaterialFiled(){Name="ShippingFeeRate",DisplayName="采购保管费费率" ,Description= "可直接输入数值或公式如：1,+1，*1，/1等"},

            new MaterialFiled(){Name="Unit",DisplayName="单位",Description="可直接输入文字" },
            new MaterialFiled(){Name="GongHuoDiDian",DisplayName="供货地点",Description="可直接输入文字"},
            new MaterialFiled(){Name="GongYingTiaoJian",DisplayName="供应条件" ,Description="可直接输入文字"},

            new MaterialFiled(){Name="IsMainMaterial",DisplayName="是主材",Description="输入1（勾选）或0（取消勾选）" },
            new MaterialFiled(){Name="MasterGive",DisplayName="业主供材",Description="输入1（勾选）或0（取消勾选）"},
            new MaterialFiled(){Name="NotAdjust",DisplayName="不调整" ,Description="输入1（勾选）或0（取消勾选）"},

        };
        public MaterialAdjustPricePageViewModel(IUnityContainer Container) : base(Container)
        {
            // Preselects the first entry, Price, so ConvertAdjustField is not null when the dialog
            // opens.
            AdjustFiled = AdjustFiledItems.First().Name;
        }

        public  void ApplayMaterialAdjust(FrameViewCore frame,IEnumerable<RollbackItem> source)
        {
            // Stops with a message when no value was entered or no field is matched; no item is
            // changed in that case.
            if (AdjustArgs == null || ConvertAdjustField == null) { AlriVik.Frame.Controls.Messagebox.MessageShow("您未输入任何内容",System.Windows.MessageBoxImage.Information);return; }
            //获取字段的类型
            var tp = Type.GetTypeCode(typeof(RcjMaterial).GetProperty(ConvertAdjustField.Name).PropertyType);
            // Any other type code, including Object, which Type.GetTypeCode returns for nullable
            // types, matches no case, so nothing is applied and no message is shown.
            switch (tp)
            {
                // Decimal input must pass InputFormulaCheck.CheckChangeFormula before any item is
                // touched; a rejected input shows ArgError and leaves every item unchanged.
                case TypeCode.Decimal:
                    //验证如果包含计算公式
                    if (!InputFormulaCheck.CheckChangeFormula(AdjustArgs.ToString()))
                    {
                        ArgError();
                        return;
                    }
                    else
                    {
                        //视图执行列表的表达式计算
                        SetPropertyValueFormula(frame, ConvertAdjustField.Name, AdjustArgs, source);
                    }
                    break;
                case TypeCode.String:
                    SetPropertyValue(frame, ConvertAdjustField.Name, AdjustArgs, source);
                    break;
                case TypeCode.Boolean:
                    bool result = false;
                    string source_str = "";
                    // Only the exact strings 1 and 0 are mapped; any other input, including
                    // "true", leaves source_str empty, so TryParse fails and ArgError is shown.
                    if (AdjustArgs.ToString() == "1")
                        source_str = bool.TrueString;
                    else if (AdjustArgs.ToString() == "0")
                    {
                        source_str = bool.FalseString;
                    }
                    if(!bool.TryParse(source_str,out result))
                    {
                        ArgError();
                        return;
                    }
                    SetPropertyValue(frame, ConvertAdjustField.Name, result, source);
                    break;
            }

        }

        /// <summary>
        /// Writes the same value to the property on every item. The edit loop is the second of
        /// three delegates given to CallMethodActionPackage, with CalOnce.CalculatesAll as the
        /// first and the third.
        /// </summary>
        private  void SetPropertyValue(FrameViewCore frame,string property,object value,IEnumerable<RollbackItem> source)
        {
            //保存原始的单价
           var source_Value= source.Select(m => m.Value).ToList();

            //使用Undo部署接口执行赋值操作
            this.dbProject.Am.CallMethodActionPackage(() =>
            {
                //执行重新计算
                CalOnce.CalculatesAll();

            }, () =>
            {
                foreach (var item in source)
                {
                    //编辑开始
                    item.BeginEdit();
                    //修改字段
                    item.SetValue(property, value);
                    // 保存
                    frame.CRUD.Update(item);
                    //编辑结束
                    item.EndEdit();
                }
            }, () =>
            {
                //执行重新计算
                CalOnce.CalculatesAll();
            });

        }

        /// <summary>
        /// Like SetPropertyValue, but a plain number replaces each item's value, while an input led
        /// by an operator is applied to each item's own current value; the whole package is passed
        /// to UseTransaction.
        /// </summary>
        private void SetPropertyValueFormula(FrameViewCore frame, string property, object value, IEnumerable<RollbackItem> source)
        {
            //保存原始的单价
            var source_Value = source.Select(m => m.Value).ToList();
            this.dbProject.Am.UseTransaction(() =>
            {
                decimal price = 0;
                //验证如果包含计算公式
                bool need_cal = "+-*/\0".Contains(value.ToString().First());

                // For an input such as "*1.1" parsing fails and price stays 0, but price is then
                // unused because need_cal is true.
                decimal.TryParse(value.ToString(), out price);


                //使用Undo部署接口执行赋值操作
                this.dbProject.Am.CallMethodActionPackage(() =>
                {
                    //执行重新计算
                    CalOnce.CalculatesAll();

                }, () =>
                {
                    foreach (var item in source)
                    {
                        //编辑开始
                        item.BeginEdit();
                        decimal source_val;
                        // A current value that does not parse counts as 0, so input "+1" builds
                        // "0+1".
                        decimal.TryParse(item[property].ToString(), out source_val);
                        //修改字段
                        item.SetValue(property, need_cal ? (source_val.ToString() +  value.ToString()).Eval() : price);
                        // 保存
                        frame.CRUD.Update(item);
                        //编辑结束
                        item.EndEdit();
                    }
                }, () =>
                {
                    //执行重新计算
                    CalOnce.CalculatesAll();
                });
            });

        }

    }
}
