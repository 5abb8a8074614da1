/*
 * Holds a construction project's descriptive fields and cost totals as a bindable model, with each
 * tagged property carrying a ReportField label. Every setter goes through updateProper, which
 * hands the class's PropertyChanged event and the caller's member name (from CallerMemberName) to
 * UpdateProperty, so bound views are told of each change. The building, equipment, installation
 * and RcjDayWork setters also raise notices for the read-only total and the display strings. Those
 * values are computed on each read rather than stored. The display strings format money through
 * _format, whose scaling depends on XNZJUnit, so a change of unit must re-announce the strings
 * built with it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using SQLite;
using ZALRIZA.BasicDevelopmentKit.Config;
using System.Windows;
using Prism.Unity;
using System.Linq.Expressions;
using AlriVik.Frame;
using ZALRIZA.BasicDevelopmentKit.WPF.Others;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 工程部分
    /// 一、建安费用
    /// 二、设备购置费用
    /// </summary>
    [ReportField("工程项目信息")]
    [AlriVik.Common.Attribute.Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/ProInfo/", editTemplate: "Create.proInfo.edit.xaml")]
    public class ProjectInfo : AModel, IConfig<ProjectInfo>, INotifyPropertyChanged
    {

        /// <summary>
        /// Builds a fresh instance on every read, so each access yields a new ID from
        /// GenerateCode.GuidMumber and both dates stamped with the current time. The unit starts as
        /// 元, which makes _format show amounts unscaled.
        /// </summary>
        public ProjectInfo Default =>
        new ProjectInfo()
        {
            ID = GenerateCode.GuidMumber,
            ProjectName = "新建项目",
            EstablishmentDate = DateTime.Now,
            ApprovalDate = DateTime.Now,
            XNZJUnit = "元" //默认为元
        };


        #region 项目相关
        private string _ProjectName;
        [ReportField("项目名称")]
        public string ProjectName
        {
            get => _ProjectName;
            // The backing field is written only through updateProper, so the change is announced
            // under this property's own name without passing it explicitly.
            set => updateProper(ref _ProjectName, value);
        }

        private string _ProjectCode;
        [ReportField("项目编号")]
        public string ProjectCode { get => _ProjectCode; set => updateProper(ref _ProjectCode, value); }

        private string _EngineeringName;
        [ReportField("工程名称")]
        public string EngineeringName { get => _EngineeringName; set => updateProper(ref _EngineeringName, value); }

        private string _ContractNo;
        [ReportField("合同编号")]
        public string ContractNo { get => _ContractNo; set => updateProper(ref _ContractNo, value); }

        private string _ConstructionCompany;
        [ReportField("建设单位")]
        public string ConstructionCompany { get => _ConstructionCompany; set => updateProper(ref _ConstructionCompany, value); }


        private string _ConstructionCompanyResponsible;
        [ReportField("建设单位负责人")]
        public string ConstructionCompanyResponsible
        { get => _ConstructionCompanyResponsible; set => updateProper(ref _ConstructionCompanyResponsible, value); }




        private string _ProjectDuration;
        [ReportField("工程工期")]
        public string ProjectDuration
        { get => _ProjectDuration; set => updateProper(ref _ProjectDuration, value); }

        private string _CompanyOwner;
        [ReportField("业主单位")]
        public string CompanyOwner { get => _CompanyOwner; set => updateProper(ref _CompanyOwner, value); }

        private string _DesignCompany;
        [ReportField("设计单位")]
        public string DesignCompany { get => _DesignCompany; set => updateProper(ref _DesignCompany, value); }

        private string _AuditCompany;
        [ReportField("审核单位")]
        public string AuditCompany { get => _AuditCompany; set => updateProper(ref _AuditCompany, value); }

        private string _ManagementCompany;
        [ReportField("监理单位")]
        public string ManagementCompany { get => _ManagementCompany; set => updateProper(ref _ManagementCompany, value); }

        private string _Agency;
        [ReportField("中介单位")]
        public string Agency { get => _Agency; set => updateProper(ref _Agency, value); }

        /// <summary>
        /// The backing field's name differs from the property name, so the getter and setter here
        /// must keep referring to the same field.
        /// </summary>
        private string _BPreparationOfCompany;
        [ReportField("编制单位")]
        public string PreparationOfCompany
        { get => _BPreparationOfCompany; set => updateProper(ref _BPreparationOfCompany, value); }

        private string _Bidders;
        [ReportField("投标单位")]
        public string Bidders { get => _Bidders; set => updateProper(ref _Bidders, value); }



        private string _TheLegalRepresentative;
        [ReportField("法定代表人")]
        public string TheLegalRepresentative
        { get => _TheLegalRepresentative; set => updateProper(ref _TheLegalRepresentative, value); }

        private string _Editor;
        [ReportField("编制人&造价工程师")]
        public string Editor { get => _Editor; set => updateProper(ref _Editor, value); }

        private string _EditorPreparerNo;
        [ReportField("编制人注册证号")]
        public string EditorPreparerNo
        { get => _EditorPreparerNo; set => updateProper(ref _EditorPreparerNo, value); }

        private DateTime _EstablishmentDate;
        [ReportField("编制日期")]
        public DateTime EstablishmentDate
        { get => _EstablishmentDate; set => updateProper(ref _EstablishmentDate, value); }

        private DateTime _ApprovalDate;

        [ReportField("审核日期")]
        public DateTime ApprovalDate
        { get => _ApprovalDate; set => updateProper(ref _ApprovalDate, value); }

        private string _Reviewer;
        [ReportField("审核人")]
        public string Reviewer { get => _Reviewer; set => updateProper(ref _Reviewer, value); }

        private string _BianZhiShuoMing;
        [ReportField("编制说明")]
        public string BianZhiShuoMing { get => _BianZhiShuoMing; set => updateProper(ref _BianZhiShuoMing, value); }

        /// <summary>
        /// These three properties have no ReportField attribute, unlike those above. Their backing
        /// fields are declared further down, which C# allows.
        /// </summary>
        public string AgencyRepresentative { get => _AgencyRepresentative; set => updateProper(ref _AgencyRepresentative, value); }

        public string TheAgencyPreparer { get => _TheAgencyPreparer; set => updateProper(ref _TheAgencyPreparer, value); }

        public string TheAgencyPreparerNo { get => _TheAgencyPreparerNo; set => updateProper(ref _TheAgencyPreparerNo, value); }


        private string _AgencyRepresentative;

        private string _TheAgencyPreparer;

        private string _TheAgencyPreparerNo;

        private decimal _JianZhuFeiHeJi;

        [ReportField("建筑费合计")]
        public decimal JianZhuFeiHeJi
        {
            get => _JianZhuFeiHeJi;
            set
            {
                // Returning early on an equal value keeps the three derived notices below from
                // firing when nothing changed.
                if (_JianZhuFeiHeJi == value)
                {
                    return;
                }

                updateProper(ref _JianZhuFeiHeJi, value);
                // XiangMuZhongJia, its uppercase form and ProjectPriceUnionAllStr all read this
                // field but store nothing. They must be announced by name here, or bound views
                // would keep showing stale totals.
                NotifyPropertyChanged("XiangMuZhongJia");
                NotifyPropertyChanged("XiangMuZhongJiaDX");
                NotifyPropertyChanged("ProjectPriceUnionAllStr");
            }
        }


        private decimal _SheBeiFeiHeJi;
        [ReportField("设备费合计")]
        public decimal SheBeiFeiHeJi
        {
            get => _SheBeiFeiHeJi;
            set
            {
                // Same pattern as the building total: skip on equal, store and announce, then
                // announce the three dependents.
                if (_SheBeiFeiHeJi == value)
                {
                    return;
                }

                updateProper(ref _SheBeiFeiHeJi, value);
                NotifyPropertyChanged("XiangMuZhongJia");
                NotifyPropertyChanged("XiangMuZhongJiaDX");
                NotifyPropertyChanged("ProjectPriceUnionAllStr");
            }
        }

        private decimal _AnZhuangFeiHeJi;
        [ReportField("安装费合计")]
        public decimal AnZhuangFeiHeJi
        {
            get => _AnZhuangFeiHeJi;
            set
            {
                // Installation joins building in the 建安 part of ProjectPriceUnionAllStr as well as
                // in XiangMuZhongJia.
                if (_AnZhuangFeiHeJi == value)
                {
                    return;
                }

                updateProper(ref _AnZhuangFeiHeJi, value);
                NotifyPropertyChanged("XiangMuZhongJia");
                NotifyPropertyChanged("XiangMuZhongJiaDX");
                NotifyPropertyChanged("ProjectPriceUnionAllStr");
            }
        }


        /// <summary>
        /// RcjDayWork has no ReportField and is not added into XiangMuZhongJia or either string,
        /// yet its setter raises the same three notices as the cost totals.
        /// </summary>
        private decimal _RcjDayWork;
        public decimal RcjDayWork
        {
            get => _RcjDayWork;
            set
            {
                if (_RcjDayWork == value)
                {
                    return;
                }

                updateProper(ref _RcjDayWork, value);
                NotifyPropertyChanged("XiangMuZhongJia");
                NotifyPropertyChanged("XiangMuZhongJiaDX");
                NotifyPropertyChanged("ProjectPriceUnionAllStr");
            }
        }


        /// <summary>
        /// 所属金额单位
        /// </summary>
        private string _XNZJUnit;
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "RMBUnits")]
        public string XNZJUnit
        {
            get => _XNZJUnit;
            set
            {
                // Any value other than exactly 元, including null, makes _format divide amounts by
                // 10000.
                if (_XNZJUnit == value)
                {
                    return;
                }


                // A unit change raises this property's own notice and those of the formatted
                // strings that depend on it.
                updateProper(ref _XNZJUnit, value);
                NotifyPropertyChanged("ProjectPriceUnionAllStr");
                NotifyPropertyChanged("XmzjForUnit");
            }
        }


        #region 只读计算

        /// <summary>
        /// 建设项目总价的小写显示
        /// </summary>
        /// <returns></returns>
        [ReportField("项目总价小写")]
        public decimal XiangMuZhongJia => JianZhuFeiHeJi + AnZhuangFeiHeJi + SheBeiFeiHeJi;

        /// <summary>
        /// 建设项目总价的大写显示
        /// </summary>
        /// <returns></returns>
        [ReportField("项目总价大写")]
        public string XiangMuZhongJiaDX => MoneyToString.GetCnString(XiangMuZhongJia.ToString());

        /// <summary>
        /// The 建安 part adds building and installation costs, and the 工程总价 part uses
        /// XiangMuZhongJia, which is building plus installation plus equipment. For example, building 100,
        /// installation 20 and equipment 50 in yuan gives "建安价：120元 设备价：50元 工程总价：170元".
        /// </summary>
        public string ProjectPriceUnionAllStr =>
            "建安价：" + _format_unit(JianZhuFeiHeJi + AnZhuangFeiHeJi) +
            " 设备价：" + _format_unit(SheBeiFeiHeJi) +
            " 工程总价：" + _format_unit(XiangMuZhongJia);

        /// <summary>
        /// The Ignore attribute keeps this computed value out of the SQLite table mapping. It gives
        /// the scaled total with no unit suffix: 1234567 with a unit other than 元 gives 123.4567,
        /// rounded to 123.46.
        /// </summary>
        [Ignore]
        public string XmzjForUnit => _format(XiangMuZhongJia);


        /// <summary>
        /// Math.Round on a decimal uses banker's rounding by default, so a midpoint such as 0.125
        /// becomes 0.12. It only trims extra decimals and adds none, so 100 prints as "100", not
        /// "100.00". ToString uses the current culture's decimal separator.
        /// </summary>
        private string _format(decimal d)
        {
            // This is an exact, case-sensitive string comparison, so a unit string with extra
            // spaces falls into the scaled branch.
            if (XNZJUnit == "元")
                return Math.Round(d, 2).ToString();
            else
                return Math.Round(d == decimal.Zero ? decimal.Zero : d / 10000, 2).ToString();
        }


        /// <summary>
        /// Appends XNZJUnit after the formatted number. With a null unit nothing is appended,
        /// because string concatenation treats null as empty, and the number is still scaled by
        /// 10000.
        /// </summary>
        private string _format_unit(decimal d) => _format(d) + XNZJUnit;

        #endregion
        #endregion

        #region 逻辑部分


        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// updateProper
        /// </summary>
        protected void updateProper<T>(ref T propertyValue, T newValue, [CallerMemberName] string properName = "") =>
            this.UpdateProperty(ref propertyValue, newValue, PropertyChanged, properName);
  
        /// <summary>
        /// 属性更新
        /// </summary>
        /// <param name="name"></param>
        protected virtual void NotifyPropertyChanged([CallerMemberName] string name = null) => this.NotifyPropertyChanged(PropertyChanged, name);

        #endregion
    }


}
