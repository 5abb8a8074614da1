/*
 * Declares AutoMapper maps that carry costing data along a few paths: imported foundation-tree
 * rows, custom foundation rows and imported ChroseData rows become WandH project rows or SemFound
 * rows; those rows become FeeFormula rows for calculation; and project, fee and formula rows are
 * copied to same-named Report types. The constructor runs Create, so every map is registered
 * before the profile is added to a configuration. Many member rules are lambdas that AutoMapper
 * runs during each Map call, not at registration. New IDs come from GenerateCode.GuidMumber for
 * each mapped object, and GljType is resolved through the current project's DbProject, so those
 * maps need that project at mapping time. getMachineTotalAmout supplies the machine totals for the
 * DfsMachine import map.
 */
using AutoMapper;
using System.Linq;
using System.Text.RegularExpressions;
using Unity;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Common.Core;
using ZALRIZA.AppBase.Common.DB.FoundCustom;


namespace Module.JalleRix.Model
{
    /// <summary>
    /// Destination members not named in a ForMember are filled by AutoMapper's same-name matching,
    /// so renaming a property on either side changes what is copied, and members with no match are
    /// left at their defaults, which only configuration validation would report. Fixed rules
    /// override the source. From UFoundationTreeUnionRation, Number 0 becomes Amount 1 and Number
    /// 2.5 stays 2.5. FCFoundation rows get Amount 1 whatever they hold. For SemFound and InvFound
    /// rows, FeeFormula receives Amount in both Amount and SubAmount, so an Amount of 3 gives 3 and
    /// 3.
    /// </summary>
    public class AutoMapperProfile : Profile
    {
        private readonly IUnityContainer Container;


        /// <summary>
        /// The container is stored but not read anywhere in this profile. The constructor runs
        /// Create so that all explicit maps exist when the profile is added to a MapperConfiguration.
        /// </summary>
        public AutoMapperProfile(IUnityContainer Container)
        {
            this.Container = Container;
            // 设置CreateMap
            this.Create();
        }
        /// <summary>
        /// Read anew on every access, not cached, so the InvFoundItem map resolves GljType against
        /// whichever DbProject ProjectBase.Instance holds when Map runs. The other GljType maps
        /// reach the same object through ProjectBase.Instance.DbProject directly. SemiIsMahicne
        /// receives the detail code and the source GljType, and its result becomes the destination
        /// GljType. A null DbProject therefore surfaces as a NullReferenceException inside Map, not
        /// when the profile is built.
        /// </summary>
        private ZALRIZA.AppBase.DbCore.DbProject _dBWandH => ZALRIZA.AppBase.ProjectBase.Instance.DbProject;

        /// <summary>
        /// All CreateMap calls live here. A type pair not listed has no map. Same-type maps such as
        /// ReportBody to ReportBody and FeeFormula to FeeFormula are used to copy an object's
        /// members into another instance. Several maps write a fixed value on purpose, such as Memo
        /// "" or Amount 1, which overrides whatever the source holds.
        /// </summary>
        public void Create()
        {


            /*********************************单位造价指标*********************************/
            // 单位造价指标工程实体==》单位造价指标工程表
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.UFoundationTreeUnionRation, ZALRIZA.AppBase.Model.WandH.InvFound>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => ZALRIZA.AppBase.GenerateCode.GuidMumber))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.Number == 0 ? 1 : src.Number))
                .ForMember(dest => dest.ShiGongFangFa, opt => opt.MapFrom(src => src.Memo))
                .ForMember(dest => dest.Memo, opt => opt.MapFrom(src => ""))
                .ForMember(dest => dest.FoundationCode, opt => opt.MapFrom(src => src.UCode));
            // 单位工程明细==》含价工程数据
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.UFoundationTreeRationDetail, ZALRIZA.AppBase.Model.WandH.InvFoundItem>()
            .ForMember(dest => dest.ID, opt => opt.MapFrom(src => ZALRIZA.AppBase.GenerateCode.GuidMumber))
            .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.UDetailCode))
            .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(src => "*1"))
            .ForMember(dest => dest.GljType, opt => opt.MapFrom(src => _dBWandH.SemiIsMahicne(src.UDetailCode, src.GljType)))
            .ForMember(dest => dest.FAmount, opt => opt.MapFrom(src => src.Amount));
            /*********************************预算书*********************************/
            #region 预算书
            // 人材培训-人材机汇总基本信息==》人材机汇总基本信息
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.UManual, ZALRIZA.AppBase.Model.WandH.RcjManual>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.UCode));

            // 人材培训-人材机汇总材料信息==》人材机汇总人材机明细
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.UMaterial, ZALRIZA.AppBase.Model.WandH.RcjMaterial>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.UCode))
                .ForMember(dest => dest.AllowDelete, opt => opt.MapFrom(src => false));

            // 人材培训-费汇基础定额==》独费项目报价基础定额
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.FQT, ZALRIZA.AppBase.Model.WandH.RcjBasePrice>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.UCode));

            // 成本管理-人材机汇总-机械信息==》设备款信息表
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.UMachine, ZALRIZA.AppBase.Model.WandH.RcjMachine>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.UCode));

            // 成本管理-人材机汇总-机械明细==》设备款明细表
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.UMachineDetail, ZALRIZA.AppBase.Model.WandH.RcjMachineDetail>()
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.UDetailCode))
                // 因为现有的数据中，存在定额关联了人材机，故不存在机械信息。先做强制关联
                .ForMember(dest => dest.RCJ_Machine_ID, opt => opt.MapFrom(src => src.FMachineUCode))
                .ForMember(dest => dest.FAmount, opt => opt.MapFrom(src => src.Amount))
                .ForMember(dest => dest.SubAmount, opt => opt.MapFrom(src => src.Amount * 1))
                .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(src => "*1"));
            // 设备分类-分类基本信息==》设备款分类
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.UAssort, ZALRIZA.AppBase.Model.WandH.ProjAssort>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.UCode));

            // 设备分类-分类明细==》设备款材料信息
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.UAssortDetail, ZALRIZA.AppBase.Model.WandH.ProjAssortDetail>()
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.UDetailCode))
                .ForMember(dest => dest.FAmount, opt => opt.MapFrom(src => src.Amount))
                .ForMember(dest => dest.SubAmount, opt => opt.MapFrom(src => src.Amount * 1))
                .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(scr => "*1"))
                .ForMember(dest => dest.ASS_Assort_ID, opt => opt.MapFrom(src => src.FAssortUCode));
            // 工料机管理-工料机信息表==》单价构成分部
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.USemi, ZALRIZA.AppBase.Model.SemiUnivalent>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.UCode));
            // 单位造价指标工程实体==》计算模块基础数据
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.UFoundationTreeUnionRation, ZALRIZA.AppBase.Model.SemFound>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => ZALRIZA.AppBase.GenerateCode.GuidMumber))
                .ForMember(dest => dest.FoundationCode, opt => opt.MapFrom(src => src.UCode))
                .ForMember(dest => dest.ShiGongFangFa, opt => opt.MapFrom(src => src.Memo))
                .ForMember(dest => dest.Memo, opt => opt.MapFrom(src => ""))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.Number == 0 ? 1 : src.Number));
            // 单位工程明细==》计算模块基础数据-明细
            this.CreateMap<ZALRIZA.AppBase.Model.FoundAdv.UFoundationTreeRationDetail, ZALRIZA.AppBase.Model.SemFoundItem>()
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.UDetailCode))
                .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(scr => "*1"))
                .ForMember(dest => dest.GljType, opt => opt.MapFrom(src => ZALRIZA.AppBase.ProjectBase.Instance.DbProject.SemiIsMahicne(src.DetailCode, src.GljType)))
                .ForMember(dest => dest.FAmount, opt => opt.MapFrom(src => src.Amount));
            #endregion

            /*****************************组成测试核心映射关系(主体与映射)******************************/
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.ProjAssortDetail, ZALRIZA.AppBase.Model.WandH.ProjAssortDetail>();
            // Same-type map: Map(source, existing) writes each same-named member of one ReportBody
            // over another instance, and Map<ReportBody>(source) produces a new instance holding
            // those values. The same pattern recurs below for ProjAssortDetail, FeeFormula, Fee
            // and FeeItem.
            this.CreateMap<ZALRIZA.AppBase.Model.ReportBody, ZALRIZA.AppBase.Model.ReportBody>();
            // This map is paired with the ReportBody-to-FReportBody map at the end of Create, so
            // report bodies move between the factor-setting and project models in both directions.
            // Both directions rely only on name matching, so a member added to one class must
            // exist under the same name in the other to survive a round trip.
            this.CreateMap<ZALRIZA.AppBase.Model.FactorSetting.FReportBody, ZALRIZA.AppBase.Model.ReportBody>();
            // With no ForMember rules, template members reach ReportGroup only where names match;
            // AutoMapper can also flatten, filling a destination member such as XY from a source
            // path X.Y.
            this.CreateMap<ZALRIZA.AppBase.Model.FactorSetting.FReportTemplate, ZALRIZA.AppBase.Model.ReportGroup>();
            // The factor-setting types from here through FeeTemplateMid each map onto a WandH type
            // with no renamed or overridden member, so their property names must stay aligned with
            // the WandH classes.
            this.CreateMap<ZALRIZA.AppBase.Model.FactorSetting.FAssortConvert, ZALRIZA.AppBase.Model.WandH.AssortConvert>();
            this.CreateMap<ZALRIZA.AppBase.Model.FactorSetting.FRcjMaterialMasterFormual, ZALRIZA.AppBase.Model.WandH.RcjMaterialMasterFormual>();
            // Fee rows brought in from the factor settings this way can later feed calculation. A
            // WandH.FeeItem maps to FeeFormula further down, with its Formula placed in FormulaRes
            // and its ID and PID turned into strings.
            this.CreateMap<ZALRIZA.AppBase.Model.FactorSetting.FacFee, ZALRIZA.AppBase.Model.WandH.Fee>();
            this.CreateMap<ZALRIZA.AppBase.Model.FactorSetting.FacFeeItem, ZALRIZA.AppBase.Model.WandH.FeeItem>();
            this.CreateMap<ZALRIZA.AppBase.Model.FactorSetting.FacFeeTemplateMid, ZALRIZA.AppBase.Model.WandH.FeeTemplateMid>();

            // 计算模块-工料机汇总-机械明细==》设备款明细表
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.RcjMachineDetail, ZALRIZA.AppBase.Common.Calculate.FeeFormula>()
                .ForMember<string>(dest => dest.RcjCode, opt => opt.MapFrom(src => src.DetailCode.ToString()))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(src => src.Price))
                .ForMember(dest => dest.SubPrice, opt => opt.MapFrom(src => src.SubPrice))
                .ForMember(dest => dest.LimitPrice, opt => opt.MapFrom(src => src.LimitPrice))
                .ForMember(dest => dest.SubLimitPrice, opt => opt.MapFrom(src => src.SubLimitPrice))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.FAmount))
                .ForMember(dest => dest.SubAmount, opt => opt.MapFrom(src => src.SubAmount))

                .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(src => src.ChangeFormula));

            // 计算模块-分类明细==》设备款材料信息
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.ProjAssortDetail, ZALRIZA.AppBase.Common.Calculate.FeeFormula>()
                .ForMember(dest => dest.RcjCode, opt => opt.MapFrom(src => src.DetailCode.ToString()))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(src => src.Price))

                .ForMember(dest => dest.SubPrice, opt => opt.MapFrom(src => src.SubPrice))
                .ForMember(dest => dest.LimitPrice, opt => opt.MapFrom(src => src.LimitPrice))
                .ForMember(dest => dest.SubLimitPrice, opt => opt.MapFrom(src => src.SubLimitPrice))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.FAmount))

                .ForMember(dest => dest.SubAmount, opt => opt.MapFrom(src => src.SubAmount))
                .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(src => src.ChangeFormula));
            // 计算模块-工料机汇总-工日信息==》人力培训材料信息
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.RcjDayWork, ZALRIZA.AppBase.Common.Calculate.FeeFormula>()
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.Price))
                .ForMember(dest => dest.SubAmount, opt => opt.MapFrom(src => src.FormatPrice));
            // 单位造价指标工程实体==》单位造价指标工程表
            this.CreateMap<ZALRIZA.AppBase.Model.SemFound, ZALRIZA.AppBase.Common.Calculate.FeeFormula>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.ID))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.ID))
                .ForMember(dest => dest.RcjCode, opt => opt.MapFrom(src => src.ID))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(src => src.Price))
                .ForMember(dest => dest.SubPrice, opt => opt.MapFrom(src => src.SubPrice))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.Amount))
                .ForMember(dest => dest.SubAmount, opt => opt.MapFrom(src => src.Amount))
                .ForMember(dest => dest.Print, opt => opt.MapFrom(src => "打印"));
            // 单位工程明细==》含价工程数据
            this.CreateMap<ZALRIZA.AppBase.Model.SemFoundItem, ZALRIZA.AppBase.Common.Calculate.FeeFormula>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.ID.ToString()))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.DetailCode.ToString()))
                .ForMember(dest => dest.RcjCode, opt => opt.MapFrom(src => src.DetailCode))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(src => src.Price))
                .ForMember(dest => dest.SubPrice, opt => opt.MapFrom(src => src.SubPrice))
                .ForMember(dest => dest.LimitPrice, opt => opt.MapFrom(src => src.LimitPrice))
                .ForMember(dest => dest.SubLimitPrice, opt => opt.MapFrom(src => src.SubLimitPrice))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.FAmount))
                .ForMember(dest => dest.SubAmount, opt => opt.MapFrom(src => src.SubAmount))
                .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(src => src.ChangeFormula))
                .ForMember(dest => dest.Formula, opt => opt.MapFrom(src => ""))
                .ForMember(dest => dest.Print, opt => opt.MapFrom(src => "打印"))
                .ForMember(dest => dest.FreeBase, opt => opt.MapFrom(src => (int)src.GljType));
            // 计算模块-独费项目报价费用==》独费项目报价费用
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.FeeItem, ZALRIZA.AppBase.Common.Calculate.FeeFormula>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.ID.ToString()))
                .ForMember(dest => dest.PID, opt => opt.MapFrom(src => src.PID.ToString()))
                .ForMember(dest => dest.FormulaRes, opt => opt.MapFrom(src => src.Formula))
                .ForMember(dest => dest.ODR, opt => opt.MapFrom(src => src.ODR));
            // 单位造价指标工程实体==》单位造价指标工程表
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.InvFound, ZALRIZA.AppBase.Common.Calculate.FeeFormula>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.ID))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.ID))
                .ForMember(dest => dest.RcjCode, opt => opt.MapFrom(src => src.ID))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(src => src.Price))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.Amount))
                .ForMember(dest => dest.SubAmount, opt => opt.MapFrom(src => src.Amount))
                .ForMember(dest => dest.FetchFeeID, opt => opt.MapFrom(src => src.FetchFeeID))
                .ForMember(dest => dest.Print, opt => opt.MapFrom(src => "打印"));
            // 单位工程明细==》含价工程数据
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.InvFoundItem, ZALRIZA.AppBase.Common.Calculate.FeeFormula>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.ID.ToString()))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.DetailCode.ToString()))
                .ForMember(dest => dest.RcjCode, opt => opt.MapFrom(src => src.DetailCode))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(src => src.Price))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.FAmount))
                .ForMember(dest => dest.SubAmount, opt => opt.MapFrom(src => src.SubAmount))
                .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(src => src.ChangeFormula))
                .ForMember(dest => dest.Formula, opt => opt.MapFrom(src => ""))
                .ForMember(dest => dest.Print, opt => opt.MapFrom(src => "打印"))
                .ForMember(dest => dest.FreeBase, opt => opt.MapFrom(src => (int)src.GljType));

            // Lets one FeeFormula be copied member by member into another instance: Map(a, b)
            // overwrites b's same-named members with a's values, including the fixed values such
            // as Print that the source maps above put into a.
            this.CreateMap<ZALRIZA.AppBase.Common.Calculate.FeeFormula, ZALRIZA.AppBase.Common.Calculate.FeeFormula>();

            /*********************************导入数据*********************************/
            this.CreateMap<ZALRIZA.AppBase.Common.Core.ChroseData, ZALRIZA.AppBase.Model.WandH.RcjDayWork>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.Code))
                .ForMember<string>(dest => dest.ChangeFormula, opt => opt.MapFrom(src => "*1"))
                .ForMember(dest => dest.Specs, opt => opt.MapFrom(src => src.Specs))
                .ForMember(dest => dest.GljType, opt => opt.MapFrom(src => src.GljType));
            // 导入工料机
            this.CreateMap<ZALRIZA.AppBase.Common.Core.ChroseData, ZALRIZA.AppBase.Model.WandH.ProjAssortDetail>()
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.Code))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(src => src.Price))
                .ForMember(dest => dest.LimitPrice, opt => opt.MapFrom(src => src.LimitPrice))
                .ForMember(dest => dest.SubPrice, opt => opt.MapFrom(src => src.SubPrice))
                .ForMember(dest => dest.SubLimitPrice, opt => opt.MapFrom(e => 0m))
                .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(e => "1"))
                .ForMember(dest => dest.Memo, opt => opt.MapFrom(src => src.Memo));
            // 导入费用
            this.CreateMap<ZALRIZA.AppBase.Common.Core.ChroseData, ZALRIZA.AppBase.Model.SemFoundItem>()
                .ForMember(dest => dest.GljType, opt => opt.MapFrom(src => src.GljType))
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.Code));
            // 导入分部分项
            this.CreateMap<ZALRIZA.AppBase.Common.Core.ChroseData, ZALRIZA.AppBase.Model.WandH.InvFoundItem>()
                .ForMember(dest => dest.GljType, opt => opt.MapFrom(src => src.GljType))
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.Code));
            // Import rows become FCFoundationDetail, with Code as DetailCode and GljType copied.
            // The FCFoundationDetail maps below then carry such a row on to InvFoundItem or
            // SemFoundItem, casting GljType to int for SemiIsMahicne and moving Amount into
            // FAmount. So ChroseData reaches the priced detail tables in two Map steps.
            this.CreateMap<ZALRIZA.AppBase.Common.Core.ChroseData, ZALRIZA.AppBase.Common.DB.FoundCustom.FCFoundationDetail>()
                .ForMember(dest => dest.GljType, opt => opt.MapFrom(src => src.GljType))
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.Code));
            // 导入机械费
            this.CreateMap<ZALRIZA.AppBase.Common.Core.ChroseData, ZALRIZA.AppBase.Model.WandH.DfsMachine>()
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.Code))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(e => 1))
                .ForMember(dest => dest.TotalAmout, opt => opt.MapFrom(src => getMachineTotalAmout(src.Specs)))
                .ForMember(dest => dest.SubAmout, opt => opt.MapFrom(src => getMachineTotalAmout(src.Specs) * 1));
            // 导入设备
            this.CreateMap<ZALRIZA.AppBase.Common.Core.ChroseData, ZALRIZA.AppBase.Model.WandH.RcjMachine>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => src.Code))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.NameUNSpecs, opt => opt.MapFrom(src => string.Join(" ", src.Name, src.Specs)));
            //人材机基础信息,此类导入是仅导入机械费基础数据。后期需扩展为人材机。
            this.CreateMap<ZALRIZA.AppBase.Common.Core.ChroseData, ZALRIZA.AppBase.Common.DB.FoundCustom.FCFoundationDetail>()
                .ForMember(dest => dest.GljType, opt => opt.MapFrom(src => src.GljType))
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.Code));
            // 单位造价指标工程实体==》单位造价指标工程表
            this.CreateMap<ZALRIZA.AppBase.Common.DB.FoundCustom.FCFoundation, ZALRIZA.AppBase.Model.WandH.InvFound>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => ZALRIZA.AppBase.GenerateCode.GuidMumber))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => 1))
                .ForMember(dest => dest.ShiGongFangFa, opt => opt.MapFrom(src => src.ShiGongFangFa))
                .ForMember(dest => dest.FoundationCode, opt => opt.MapFrom(src => src.Code));
            // 单位工程明细==》含价工程数据
            this.CreateMap<ZALRIZA.AppBase.Common.DB.FoundCustom.FCFoundationDetail, ZALRIZA.AppBase.Model.WandH.InvFoundItem>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => ZALRIZA.AppBase.GenerateCode.GuidMumber))
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.DetailCode))
                .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(src => "*1"))
                .ForMember(dest => dest.GljType, opt => opt.MapFrom(src => ZALRIZA.AppBase.ProjectBase.Instance.DbProject.SemiIsMahicne(src.DetailCode, (int)src.GljType)))
                .ForMember(dest => dest.FAmount, opt => opt.MapFrom(src => src.Amount));
            // 单位造价指标工程实体==》单位造价指标工程表
            this.CreateMap<ZALRIZA.AppBase.Common.DB.FoundCustom.FCFoundation, ZALRIZA.AppBase.Model.SemFound>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(src => ZALRIZA.AppBase.GenerateCode.GuidMumber))
                .ForMember(dest => dest.FoundationCode, opt => opt.MapFrom(src => src.Code))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => 1))
                .ForMember(dest => dest.ShiGongFangFa, opt => opt.MapFrom(src => src.ShiGongFangFa));
            // 单位工程明细==》含价工程数据
            this.CreateMap<ZALRIZA.AppBase.Common.DB.FoundCustom.FCFoundationDetail, ZALRIZA.AppBase.Model.SemFoundItem>()
                .ForMember(dest => dest.DetailCode, opt => opt.MapFrom(src => src.DetailCode))
                .ForMember(dest => dest.ChangeFormula, opt => opt.MapFrom(src => "*1"))
                .ForMember(dest => dest.GljType, opt => opt.MapFrom(src => ZALRIZA.AppBase.ProjectBase.Instance.DbProject.SemiIsMahicne(src.DetailCode, (int)src.GljType)))
                .ForMember(dest => dest.FAmount, opt => opt.MapFrom(src => src.Amount));

            /*********************************换算测试*********************************/
            // 预算书建议预算书数据映射预算核查数据
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.Fee, ZALRIZA.AppBase.Model.WandH.Fee>();
            // Together with the Fee copy above, fee headers and fee items can each be copied into
            // new or existing instances of their own type.
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.FeeItem, ZALRIZA.AppBase.Model.WandH.FeeItem>();
            // From here on, project and calculation types map to same-named types in the Report
            // namespace by name alone. Each report class receives whatever members it shares by
            // name with its counterpart, and a member found only on the report side stays at its
            // default.
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.InvDetail, ZALRIZA.AppBase.Model.Report.InvDetail>();

            // Each labour, machine, material and day-work table has its own Report counterpart.
            // These copies do not pass through FeeFormula, so renamings used in the calculation
            // maps, such as FAmount into Amount, do not apply here.
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.RcjManual, ZALRIZA.AppBase.Model.Report.RcjManual>();
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.RcjMachine, ZALRIZA.AppBase.Model.Report.RcjMachine>();
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.RcjMachineDetail, ZALRIZA.AppBase.Model.Report.RcjMachineDetail>();
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.RcjMaterial, ZALRIZA.AppBase.Model.Report.RcjMaterial>();
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.RcjDayWork, ZALRIZA.AppBase.Model.Report.RcjDayWork>();

            // Header and detail types need separate maps. If a Report.ProjAssort member holds
            // Report.ProjAssortDetail items matched by name, AutoMapper uses the next map for
            // those items.
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.ProjAssort, ZALRIZA.AppBase.Model.Report.ProjAssort>();
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.ProjAssortDetail, ZALRIZA.AppBase.Model.Report.ProjAssortDetail>();

            // SemiUnivalent is filled from USemi by the map near the top of Create, with UCode as
            // ID; this map copies it on to the report type unchanged.
            this.CreateMap<ZALRIZA.AppBase.Model.SemiUnivalent, ZALRIZA.AppBase.Model.Report.SemiUnivalent>();


            // Fee and FeeItem reach the Report types by the same name matching as the project
            // tables above.
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.Fee, ZALRIZA.AppBase.Model.Report.Fee>();
            this.CreateMap<ZALRIZA.AppBase.Model.WandH.FeeItem, ZALRIZA.AppBase.Model.Report.FeeItem>();
            // Calculation rows, built by the maps above from machine detail, assort detail,
            // day-work, foundation and fee-item sources, are copied to Report.FeeFormula by name.
            // Values set there, such as Print "打印" or FreeBase from GljType, carry over only if
            // the report type has members of those names.
            this.CreateMap<ZALRIZA.AppBase.Common.Calculate.FeeFormula, ZALRIZA.AppBase.Model.Report.FeeFormula>();

            /*********************************反向计算*********************************/
            // 反向计算预算书
            this.CreateMap<ZALRIZA.AppBase.Model.ReportBody, ZALRIZA.AppBase.Model.FactorSetting.FReportBody>();
        }
        #region 特殊处理###方法
        /// <summary>
        /// 取规格中的第一个数字作为机械总量，无数字时为0。
        /// </summary>
        public static decimal getMachineTotalAmout(string sSpecs)
        {
            // One or more consecutive digits with no sign or decimal point. For "1.5t 200kW" the
            // first match is "1", because the dot ends the run, so the result is 1, not 1.5. For
            // "200kW" the result is 200.
            string pattern = @"\d+";
            // A new Regex is built on each call. The DfsMachine map calls this method twice per
            // row, once for TotalAmout and once for SubAmout, so each Specs string is parsed twice
            // and both members get the same value.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern);
            decimal val;
            // A null sSpecs makes Regex.Match throw ArgumentNullException, which fails the Map
            // call. TryParse returns false and leaves val at 0 when the run has more digits than
            // decimal can hold. It does the same when \d matches digits outside 0 to 9, since .NET
            // regex counts other Unicode decimal digits as digits and decimal.TryParse does not
            // accept them.
            decimal.TryParse(reg.Match(sSpecs).Value, out val);
            return val;

        }
        #endregion
    }
}
