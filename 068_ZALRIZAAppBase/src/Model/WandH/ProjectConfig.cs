/*
 * Holds a set of calculation settings: decimal places for prices, quantities and totals, template
 * and formula identifiers, price-source switches, limit-price thresholds and altitude adjustment
 * coefficients. Default hands out a new, filled-in instance of these settings. Only some
 * properties raise PropertyChanged; the plain auto-properties change without any notification, so
 * anything bound to them will not refresh by itself. Setting Altitude recomputes AltitudeRG and
 * AltitudeJX through their own setters, so one altitude change can raise up to three
 * notifications. Several string properties ignore null or fall back to "*1" when unset.
 */
using System.Collections.Generic;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using ZALRIZA.BasicDevelopmentKit.Config;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Component.FoundAdv;
using System.Reactive.Subjects;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// The template location is a WPF pack URI, which resolves to a resource compiled into a
    /// referenced assembly rather than to a file on disk.
    /// </summary>
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/Options/", fullOptEditFile: "full.option.edit.xaml")]
    public class ProjectConfig : AModel, IConfig<ProjectConfig>, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName would fill in the calling member's name if the argument were left out,
        /// but every caller in this class passes the property name explicitly.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // The null-conditional call makes raising the event a no-op when nobody has
            // subscribed, as happens on a freshly built instance.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// 数据库版本
        /// </summary>
        public string DBVesion { get; set; }

        /// <summary>
        /// 基础工程数据库名称
        /// </summary>
        [MetaFieldObjectPropertie(typeof(FoundDllManager), PropertyName = "FoundDllFiles", ValueMember = "Code", DisplayMember = "Name")]
        public string FoundationDBName { get; set; }

        /// <summary>
        /// 临时摊销公示
        /// </summary>
        [MetaField(typeof(FeeTemDeploy), null, "Name", "ID")]
        public string TemDeployMaster
        {
            get { return _TemDeployMaster; }
            set
            {
                // Null is ignored rather than stored, so once a value is set it cannot be cleared
                // through this setter. Assigning the current value is skipped and raises no
                // notification.
                if (value != null && value != _TemDeployMaster)
                {
                    this._TemDeployMaster = value;
                    NotifyPropertyChanged("TemDeployMaster");
                }
            }
        }
        /// <summary>
        /// Starts as null and stays null until a non-null value is assigned.
        /// </summary>
        private string _TemDeployMaster;
        /// <summary>
        /// 其他费用摊销模板
        /// </summary>
        [MetaField(typeof(FACTemplate), "Group == \"Fee\"", "Name", "ID")]
        public string FACTemplateID
        {
            get { return this._FeeTemplate; }
            set
            {
                // Same guard as TemDeployMaster: a null value or an unchanged value leaves the
                // field untouched and raises no event.
                if (value != null && value != _FeeTemplate)
                {
                    this._FeeTemplate = value;
                    NotifyPropertyChanged(nameof(FACTemplateID));
                }
            }
        }
        /// <summary>
        /// The backing field's name differs from the property, so code that searches for the field
        /// by the property's name will not find it.
        /// </summary>
        private string _FeeTemplate;


        /// <summary>
        /// 人工单价小数位数
        /// </summary>
        public int DigitManual { get; set; }
        /// <summary>
        /// 材料单价小数位数
        /// </summary>
        public int DigitMaterial { get; set; }
        /// <summary>
        /// 材料单价计算模式
        /// </summary>
        [MetaField(typeof(MaterialMasterCalculate),
            EnumMetaTo =MetaFieldAttribute.EnumMetaType.Int)]
        public MaterialMasterCalculate MaterialMasterCalculateMode { get; set; }
        /// <summary>
        /// 材料单价计算公式
        /// </summary>
        [ButtonEdit("ButtonEditCommand1")]
        public string MaterialMasterCalculateFormula { get; set; }
        /// <summary>
        /// 材料单价计算模板 GUID
        /// </summary>
        public string MaterialMasterCalculateTemplate { get; set; }

        /// <summary>
        /// 调差运杂费-显示模式
        /// </summary>
        [MetaField(typeof(MaterialTransportShow),
            EnumMetaTo = MetaFieldAttribute.EnumMetaType.Int)]
        public MaterialTransportShow MaterialTransportShowModel { get; set; }
        /// <summary>
        /// 化装材料单价小数位数
        /// </summary>
        public int DigitAssort { get; set; }
        /// <summary>
        /// 化装材料单价计算模板
        /// </summary>
        public string AssortConvertTemplate { get; set; }


        /// <summary>
        /// 动态相关价差-小数位数
        /// </summary>
        public int DigitDfs { get; set; }
        /// <summary>
        /// 电价取定
        /// </summary>
        public bool UseInputElectricPrice
        {
            get { return this._UseInputElectricPrice; }
            set
            {
                // Returning early on an equal value keeps bound views from receiving a
                // notification when nothing actually changed.
                if (this._UseInputElectricPrice == value) return;
                this._UseInputElectricPrice = value;
                NotifyPropertyChanged("UseInputElectricPrice");
            }
        }
        /// <summary>
        /// Defaults to true, so assigning true on a new instance (as Default does) returns early
        /// and raises no event.
        /// </summary>
        private bool _UseInputElectricPrice = true;
        /// <summary>
        /// 风价取定
        /// </summary>
        public bool UseInputWindPrice
        {
            get { return this._UseInputWindPrice; }
            set
            {
                if (this._UseInputWindPrice == value) return;
                this._UseInputWindPrice = value;
                NotifyPropertyChanged("UseInputWindPrice");
            }
        }
        private bool _UseInputWindPrice = true;
        /// <summary>
        /// 水价取定
        /// </summary>
        public bool UseInputWaterPrice
        {
            get { return this._UseInputWaterPrice; }
            set
            {
                if (this._UseInputWaterPrice == value) return;
                this._UseInputWaterPrice = value;
                NotifyPropertyChanged("UseInputWaterPrice");
            }
        }
        private bool _UseInputWaterPrice = true;

        /// <summary>
        /// 机械-小数位数
        /// </summary>
        public int DigitMachine { get; set; }
        /// <summary>
        /// 机械明细-数量-小数位数
        /// </summary>
        public int DigitMachineDetailAmount { get; set; }
        /// <summary>
        /// 机械明细-单价-小数位数
        /// </summary>
        public int DigitMachineDetailPrice { get; set; }
        /// <summary>
        /// 机械计算时三乘以系数
        /// </summary>
        public decimal ThreeTotolCoefficient { get; set; }
        /// <summary>
        /// 半机械化部分按机械计
        /// </summary>
        public bool SemiISMahcine { get; set; }
        /// <summary>
        /// 半机械-小数位数
        /// </summary>
        public int DigitSemi { get; set; }
        /// <summary>
        /// 半机械明细-数量-小数位数
        /// </summary>
        public int DigitSemiDetailAmount { get; set; }
        /// <summary>
        /// 半机械明细-单价-小数位数
        /// </summary>
        public int DigitSemiDetailPrice { get; set; }


        /// <summary>
        /// 投资明细-数量-小数位数
        /// </summary>
        public int DigitInvDetailAmount { get; set; }
        /// <summary>
        /// 投资明细-单价-小数位数
        /// </summary>
        public int DigitInvDetailPrice { get; set; }
        /// <summary>
        /// 投资明细-合计-小数位数
        /// </summary>
        public int DigitInvDetailTotal { get; set; }

        /// <summary>
        /// 工程单价-数量-小数位数
        /// </summary>
        public int DigitInvFoundAmount { get; set; }
        /// <summary>
        /// 工程单价-单价-小数位数
        /// </summary>
        public int DigitInvFoundPrice { get; set; }
        /// <summary>
        /// 工程单价-合计-小数位数
        /// </summary>
        public int DigitInvFoundTotal { get; set; }


        
        /// <summary>
        /// 单项费用金额-小数位数
        /// </summary>
        public int DigitFeeAmount
        {
            // Plain get/set with no notification. The value differs from the other digit settings
            // only in its non-zero starting value.
            get { return _DigitFeeAmount; }
            set { _DigitFeeAmount = value; }
        }
        /// <summary>
        /// Four decimal places unless overwritten. Default does not assign it, so a default
        /// configuration keeps 4.
        /// </summary>
        private int _DigitFeeAmount = 4;
        /// <summary>
        /// 单项费用-单价小数位数
        /// </summary>
        public int DigitFeePrice
        {
            get { return _DigitFeePrice; }
            set { _DigitFeePrice = value; }
        }
        /// <summary>
        /// Default does not set this property, so the value 2 here is the effective default.
        /// </summary>
        private int _DigitFeePrice = 2;
        /// <summary>
        /// 单项费用-基价小数位数
        /// </summary>
        public int DigitFeeSubPrice
        {
            get { return _DigitFeeSubPrice; }
            set { _DigitFeeSubPrice = value; }
        }
        /// <summary>
        /// Same as the two fields above: Default leaves it at this initial 2.
        /// </summary>
        private int _DigitFeeSubPrice = 2;


        /// <summary>
        /// 组价(材料预算单价,人材机单价)合计规则
        /// </summary>
        [MetaField(typeof(InvDetailSumMode), 
            EnumMetaTo = MetaFieldAttribute.EnumMetaType.Int)]
        public InvDetailSumMode InvDetailSum { get; set; }
        /// <summary>
        /// 限价(高)
        /// （(实际单价-限价)/实际单价）
        /// </summary>
        public int LimitPriceUp { get; set; }
        /// <summary>
        /// 限价(低)
        /// （(限价-实际单价)/限价）
        /// </summary>
        public int LimitPriceDown { get; set; }
        /// <summary>
        /// 限价费
        /// </summary>
        public string LimitFormat { get; set; }
        /// <summary>
        ///最后一位数为0是显示0
        /// </summary>
        public bool DigitNoZero { get; set; }




        /// <summary>
        /// 报表管理是否分配到WPF
        /// </summary>
        public bool RptManager { get; set; }

        /// <summary>
        /// 空闲行显示到页脚
        /// </summary>
        public bool EmptyRowFullPage { get; set; }




        /// <summary>
        /// 数量修正系数参数
        /// </summary>
        public List<CodeEdit> FeeItemCodeParma
        {
            get { return _FeeItemCodeParma; }
            // Raises the notification on every assignment, even when the same list instance is
            // assigned again. Adding items to or removing them from the list itself raises
            // nothing.
            set
            {
                this._FeeItemCodeParma = value;
                NotifyPropertyChanged("FeeItemCodeParma");
            }
        }
        /// <summary>
        /// Null until assigned; Default fills it from CodeEdit.Factor.
        /// </summary>
        private List<CodeEdit> _FeeItemCodeParma;


        /// <summary>
        /// 个性化-学员计费标准-计日工(人工单位价格)
        /// </summary>
        public string DayWorkManualFormula {
            // Lazily stores "*1" when the field is null, so readers never see null. Assigning null
            // followed by a read yields "*1" again.
            get => _DayWorkManualFormula ?? ( _DayWorkManualFormula = "*1");
            // Unlike the guarded setters, this one notifies even when the value is unchanged.
            set
            {
                _DayWorkManualFormula = value;
                NotifyPropertyChanged(nameof(DayWorkManualFormula));
            }
        }
        private string _DayWorkManualFormula;
        /// <summary>
        /// 个性化-学员计费标准-计日工(材料单位价格)
        /// </summary>
        public string DayWorkMaterialFormula
        {
            // Same lazy "*1" fallback as the manual formula, applied to the material price.
            get => _DayWorkMaterialFormula ?? (_DayWorkMaterialFormula = "*1");
            set
            {
                _DayWorkMaterialFormula = value;
                NotifyPropertyChanged(nameof(DayWorkMaterialFormula));
            }
        }
        private string _DayWorkMaterialFormula;
        /// <summary>
        /// 个性化-学员计费标准-计日工(机械单位价格)
        /// </summary>
        public string DayWorkMachineFormula {
            // Same lazy "*1" fallback, applied to the machine price.
            get => _DayWorkMachineFormula ?? (_DayWorkMachineFormula = "*1");
            set
            {
                _DayWorkMachineFormula = value;
                NotifyPropertyChanged(nameof(DayWorkMachineFormula));
            }
        }
        private string _DayWorkMachineFormula;


        /// <summary>
        /// A public field, not a property, so it is created once per instance and cannot be
        /// replaced through binding. Any code holding the instance can subscribe to it or publish
        /// on it.
        /// </summary>
        public Subject<object> RxValueChanged = new Subject<object>();

        /// <summary>
        /// 工程所在地海拔
        /// </summary>
        public int Altitude
        {
            get { return _Altitude; }
            set
            {
                // Returning here also skips the coefficient recalculation. Setting 2000 on a new
                // instance therefore leaves both coefficients at their initial 1.
                if (_Altitude == value)
                {
                    return;
                }
                // The tuple is assigned through the AltitudeRG and AltitudeJX setters, so their
                // change events fire before the Altitude event below. Listeners on Altitude
                // therefore see coefficients that are already updated.
                _Altitude = value;
                (AltitudeRG, AltitudeJX) = ZALRIZA.AppBase.Common.Core.Altitude.CalculateModulus(_Altitude);
                NotifyPropertyChanged(nameof(Altitude));
            }
        }
        /// <summary>
        /// 海拔高度对人工消耗量的调整系数
        /// </summary>
        public decimal AltitudeRG
        {
            // Can also be set directly, and the value set here stays until the next Altitude
            // change overwrites it.
            get { return _AltitudeRG; }
            set
            {
                if (_AltitudeRG == value)
                {
                    return;
                }
                _AltitudeRG = value;
                NotifyPropertyChanged(nameof(AltitudeRG));
            }
        }

        /// <summary>
        /// These three starting values are fixed literals. They are not produced by
        /// CalculateModulus; only a later change of Altitude recalculates the coefficients.
        /// </summary>
        private int _Altitude = 2000;
        private decimal _AltitudeRG = 1;
        private decimal _AltitudeJX = 1;

        /// <summary>
        /// 工程所在地海拔对机械台班消耗量调整系数
        /// </summary>
        public decimal AltitudeJX
        {
            // Written by the Altitude setter together with AltitudeRG. Assigning it directly skips
            // that calculation.
            get { return _AltitudeJX; }
            set
            {
                if (_AltitudeJX == value)
                {
                    return;
                }
                _AltitudeJX = value;
                NotifyPropertyChanged(nameof(AltitudeJX));
            }
        }

        /// <summary>
        /// An instance property, so an existing ProjectConfig is needed to obtain a default one.
        /// Each read builds a separate object, and changes to one copy do not affect the next.
        /// </summary>
        public ProjectConfig Default
        {
            get
            {
                // The object initializer runs the property setters, so guarded setters apply their
                // null and equality checks here too. Altitude, AltitudeRG, AltitudeJX,
                // InvDetailSum and the three DigitFee properties are not assigned and keep their
                // field or type defaults (for example Altitude 2000, InvDetailSum its zero enum
                // value).
                return new ProjectConfig()
                {
                    DBVesion = "",
                    SemiISMahcine = true,
                    FoundationDBName = "水利部[2002]、隧洞掘进定额(TBM)、河北(2004)安徽(2008)新疆(2005)、水文.dll",
                    FACTemplateID = "5442538606762119",
                    TemDeployMaster = "4690075024094691",
                    DigitManual = 2,
                    DigitMaterial = 2,
                    DigitDfs = 4,
                    UseInputElectricPrice = true,
                    UseInputWindPrice = true,
                    UseInputWaterPrice = true,
                    DigitAssort = 2,
                    AssortConvertTemplate = "5126406556310616",

                    DigitMachine = 2,
                    DigitMachineDetailAmount = 2,
                    DigitMachineDetailPrice = 2,
                    ThreeTotolCoefficient = 1,

                    DigitSemi = 2,
                    DigitSemiDetailAmount = 2,
                    DigitSemiDetailPrice = 2,

                    DigitInvDetailAmount = 2,
                    DigitInvDetailPrice = 2,
                    DigitInvDetailTotal = 2,

                    DigitInvFoundAmount = 2,
                    DigitInvFoundTotal = 2,
                    DigitInvFoundPrice = 2,


                    LimitPriceUp = 99,
                    LimitPriceDown = 90,
                    LimitFormat = "(Price-LimitPrice)/Price",
                    DigitNoZero = true,

                    MaterialMasterCalculateTemplate = "1000000000000006",
                    MaterialMasterCalculateFormula = "材料预算价",
                    MaterialMasterCalculateMode = MaterialMasterCalculate.InputFormula,
                    MaterialTransportShowModel = MaterialTransportShow.IsMasterMaterial,
                    
                    RptManager = false,
                    EmptyRowFullPage = true,

                    FeeItemCodeParma = CodeEdit.Factor("1.1",10),

                    DayWorkManualFormula = "*1",
                    DayWorkMaterialFormula = "*1",
                    DayWorkMachineFormula = "*1"
                };
            }
        }
    }


}
