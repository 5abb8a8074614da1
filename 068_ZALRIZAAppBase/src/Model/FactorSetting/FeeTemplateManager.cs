/*
 * Keeps a project's fee template and its calculation options in step with the shared
 * factor-setting data. The constructor loads the template. When the project cache has no Fee rows,
 * it copies the template's fees, fee items and middle rows into the cache and rebuilds the option
 * map. Otherwise it reads the saved map or rebuilds it. Each option maps a deploy option ID to its
 * chosen item, and applying an option dispatches on its type to rewrite fee item ratios, manual
 * prices, machine base ratios or material prices in the cache. The manual, machine and material
 * paths may then ask CalOnce to recalculate everything, and subscribers to OnOptionChanged are
 * told after a revert or a single option change.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Extensions;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    public class FeeTemplateManager
    {
        /// <summary>
        /// Project whose cache holds the fee rows being edited and whose config store persists the
        /// option map.
        /// </summary>
        private DbProject dbProject;

        private DbCache Cache
        {
            get { return this.dbProject.dbCache; }
        }

        /// <summary>
        /// Option map keyed by OptionID. LoadTemplate and Revert replace it as a whole, and
        /// UpdateOptionAndProjcet edits one key.
        /// </summary>
        Dictionary<string, FeeRatioOptionConfig> _FeeRatioOptionConfig;
        /// <summary>
        /// Revert and UpdateOptionAndProjcet pass the manager as both sender and args, but DoNotia
        /// passes null args, so handlers should read the sender.
        /// </summary>
        public event EventHandler<FeeTemplateManager> OnOptionChanged;

        public Dictionary<string, FeeRatioOptionConfig> FactorOptionConfig
        {
            get
            {
                return _FeeRatioOptionConfig;
            }
            set
            {
                _FeeRatioOptionConfig = value;
            }
        }

        public void Save()
        {
            // Stored under the same key that LoadTemplate reads back, so a saved map takes
            // priority over a rebuilt one on the next load.
            dbProject.SaveConfig<Dictionary<string, FeeRatioOptionConfig>>(this.FactorOptionConfig, "FeeRatioOptionConfig");
        }

        public void DoNotia()
        {
            // Only raises the event, with null args; no cached data or options are changed here.
            OnOptionChanged?.Invoke(this, null);
        }

        //NO FREE
        public Fee FreeNoFree
        {
            get
            {
                // Looks up the Fee under the DbProject key constant first, then falls back to the
                // first cached Fee with that literal name; returns null when neither exists.
                var fee = this.dbProject.dbCache.Item<Fee>(DbProject.不取费不取税);
                if (fee == null)
                {
                    fee = this.dbProject.dbCache.Items<Fee>().FirstOrDefault(m => m.Name == "不取费不取税");
                }
                return fee;
            }
        }
        
        public FeeTemplateManager(DbProject dbProject)
        {
            this.dbProject = dbProject;
            // Loading runs inside the constructor, so dbProject.PConfig must already be populated
            // when the manager is created.
            LoadTemplate(dbProject.PConfig.TemDeployMaster, dbProject.PConfig.FACTemplateID);
        }

        //Fee Template
        /// <summary>
        /// 从工程中加载取费模板，如果工程中已有取费模板，
        /// 有则加载模板，没有则从工程数据库读取取费模板然后加载。
        /// </summary>
        public void LoadTemplate(string TemDeployMasterID, string FACTemID)
        {
            // An empty Fee cache means the project has no template yet, so a full revert both
            // fills the cache and applies every option.
            if (this.dbProject.dbCache.Items<Fee>().Count() == 0)
            {
                this.Revert(TemDeployMasterID, FACTemID);
                return;
            }
            // On this path the cached fee rows are kept as they are; options are only loaded or
            // rebuilt, not re-applied to the rows.
            this.FactorOptionConfig = dbProject.LoadConfig<Dictionary<string, FeeRatioOptionConfig>>("FeeRatioOptionConfig") ?? this.generate_option_item_config(TemDeployMasterID);
        }

        /// <summary>
        /// 重置取费表
        /// </summary>
        public void Revert(string TemDeployMasterID,string FACTemID)
        {
            // The connection is used only for the log line; the template rows themselves are read
            // from the project cache, filtered by template ID.
            var conn = DbFactorSetting.Instance.Conn;
            System.Console.WriteLine("load Fee from" + conn.DatabasePath.ToString());
            var FeeList = Cache.Items<FacFee>().Where(m => m.FAC_Template_ID == FACTemID).ToList();
            var FeeItemList = Cache.Items<FacFeeItem>().Where(m => m.FAC_Template_ID == FACTemID).ToList();
            var FeeTemplateMidList = Cache.Items<FacFeeTemplateMid>().Where(m => m.FAC_Template_ID == FACTemID).ToList();
            // Clearing before AddList makes the template rows replace any existing project rows
            // instead of being appended to them.
            Cache.ClearItem(typeof(Fee).FullName);
            Cache.ClearItem(typeof(FeeItem).FullName);
            Cache.ClearItem(typeof(FeeTemplateMid).FullName);
            Cache.AddList<Fee>((this.dbProject.Map<List<Fee>>(FeeList)));
            Cache.AddList<FeeItem>(this.dbProject.Map<List<FeeItem>>(FeeItemList));
            Cache.AddList<FeeTemplateMid>(this.dbProject.Map<List<FeeTemplateMid>>(FeeTemplateMidList));
            // The map must be rebuilt before the next call, because applying all options iterates
            // this map.
            this.FactorOptionConfig = this.generate_option_item_config(TemDeployMasterID);
            update_ratio_deploy_option_item_all();
            OnOptionChanged?.Invoke(this, this);
        }

        /// <summary>
        /// 更新计算选项与工程信息
        /// </summary>
        public void UpdateOptionAndProjcet(string chrose_deploy_id)
        {
            var OptionConfig = DbFactorSetting.Instance.GetRatioOptionConfig(chrose_deploy_id);
            // The indexer adds the option if its ID is new and replaces it otherwise.
            FactorOptionConfig[OptionConfig.OptionID] = OptionConfig;
            // Only this one option is applied; the percentage sums done by
            // update_fee_detail_sum_ratio are not recomputed here.
            update_ratio_specific_option_item(OptionConfig);
            OnOptionChanged?.Invoke(this, this);
        }

        #region private

        /// <summary>
        /// 更新所有配置的计算选项
        /// </summary>
        public void update_ratio_deploy_option_item_all()
        {
            foreach (var option in FactorOptionConfig)
            {
                update_ratio_specific_option_item(option.Value);
            }
            // Runs after all ratios are set, so parent percentage items sum their children's
            // updated ratios.
            update_fee_detail_sum_ratio();
        }
        /// <summary>
        /// 更新具体配置的计算选项
        /// </summary>
        /// <param name="option"></param>
        public void update_ratio_specific_option_item(FeeRatioOptionConfig option)
        {
            // Option types not listed here leave the cache unchanged.
            switch (option.Type)
            {
                case FeeTemDeploy.TemDeployType.FetchFee:
                    update_ratio_deploy_option_item(option.ItemID);
                    break;
                case FeeTemDeploy.TemDeployType.Manual:
                    update_manual_deploy_option_item(option.ItemID);
                    break;
                case FeeTemDeploy.TemDeployType.Machine:
                    update_machine_deploy_option_item(option);
                    break;
                case FeeTemDeploy.TemDeployType.Material:
                    update_material_deploy_option_item(option);
                    break;
            }
        }

        /// <summary>
        /// 加载取费方案谲取方式配置
        /// </summary>
        /// <param name="TemDeployMasterID"></param>
        /// <returns></returns>
        public Dictionary<string, FeeRatioOptionConfig> generate_option_item_config(string TemDeployMasterID)
        {
            TableQuery<FeeTemDeploy> FeeTemDeploy = DbFactorSetting.Instance.Conn.Table<FeeTemDeploy>();
            // Takes the top-level deploys under the master (PID equals the master ID) and
            // left-joins each to its children (child PID equals parent ID). DefaultIfEmpty keeps a
            // parent with no children as a single null child, and the results are grouped back by
            // parent.
            var result = FeeTemDeploy.Where(f => f.PID == TemDeployMasterID)
                            .GroupJoin(FeeTemDeploy,
                              (f) => f.ID,
                              (e) => e.PID,
                              (f, temp) => new { f = f, temp = temp })
                            .SelectMany(a => a.temp.DefaultIfEmpty(), (a, k) => new { a, k })
                            .GroupBy(a => new { a.a.f.ID, a.a.f.Name, a.a.f.TypeEx }, a => a.k);
            // Each option defaults to its child with the lowest ODR. An option with no children
            // gets default item fields. Duplicate option IDs make ToDictionary throw.
            Dictionary<string, FeeRatioOptionConfig> dic = result.Select(g => new { g.Key, Item = g.Where(m => m != null).OrderBy(m => m.ODR).FirstOrDefault() })
                .Select(g => new FeeRatioOptionConfig()
                {
                    OptionID = g.Key.ID,
                    OptionName = g.Key.Name,
                    Type = g.Key.TypeEx,
                    ItemID = g.Item?.ID,
                    ItemName = g.Item?.Name,
                    ItemValue = g.Item?.Value
                }).ToDictionary(m => m.OptionID);

            return dic;
        }

        /// <summary>
        /// /// 自动地根据取费方案自动进行取费项参数调整
        /// 主要是，取费基数 / 取费费率
        /// </summary>
        /// <param name="item_id"></param>
        private void update_ratio_deploy_option_item(string item_id)
        {
            // If several args target the same fee item, the one enumerated last sets its Ratio.
            foreach (var item in DbFactorSetting.Instance.FeeTemArgs.Where(m => m.Deploy_ID == item_id))
            {
                // Pairs each Fee with its FeeItems, keeping items whose Fee DIC_Code equals the
                // arg's TargetID and whose FreeBase text equals its TargetField.
                Cache.Items<Fee>().Join(Cache.Items<FeeItem>(),
                    f => f.ID, g => g.Fee_ID,
                    (f, g) => new
                    {
                        f,
                        g
                    }).Where(
                        b => (b.f.DIC_Code == item.TargetID)
                             &&
                             (b.g.FreeBase.ToString() == item.TargetField)
                             ).Select(e => e.g).ToList().ForEach(
                             g =>
                             {
                                 g.Ratio = item.TargetValue;
                             });
            }
        }

        /// <summary>
        /// 自动地根据取费方案自动进行取费项参数调整
        /// 主要是，取费基数 / 取费费率
        /// </summary>
        /// <param name="item_id"></param>
        private void update_manual_deploy_option_item(string item_id)
        {
            // A null manual_id applies the option to every matching manual entry, and the default
            // flag triggers a full recalculation.
            update_manual_deploy_option_item(item_id, null);
        }

        /// <summary>
        /// 自动地根据取费方案自动进行取费项参数调整
        /// 主要是，取费基数 / 取费费率
        /// </summary>
        /// <param name="item_id"></param>
        public void update_manual_deploy_option_item(string item_id, string manual_id, bool useUpdateRange = true)
        {
            var fa = DbFactorSetting.Instance.FeeTemArgs.Where(m => m.Deploy_ID == item_id);
            // Manual entries are matched to args by ManualGrade against TargetID. A non-empty
            // manual_id limits the match to that one entry, and entries with UserInput set are
            // skipped, so user-entered prices are not overwritten.
            var list = (!String.IsNullOrEmpty(manual_id)) ?
                            Cache.Items<RcjManual>().Join(fa, f => f.ManualGrade, b => b.TargetID, (f, b) => new { f, b }).Where(a => a.f.ID == manual_id &&
                                                    a.f.ManualGrade == a.b.TargetID && !a.f.UserInput).Select(a => new ValueTuple<RcjManual, FeeTemArgs>(a.f, a.b)).ToList() :
                            Cache.Items<RcjManual>().Join(fa, f => f.ManualGrade, b => b.TargetID, (f, b) => new { f, b }).Where(a =>
                                                    a.f.ManualGrade == a.b.TargetID
                                                    && !a.f.UserInput).Select(a => new ValueTuple<RcjManual, FeeTemArgs>(a.f, a.b)).ToList();

            foreach (var item in list)
            {
                // The arg's value is converted from the unit named by TargetName to the manual
                // entry's own Unit before being stored as its price.
                var value = UnitHelp.Convert(item.Item2.TargetValue, item.Item1.Unit, item.Item2.TargetName, ConvertOpearte.RightToLeft);
                item.Item1.Price = value;
            }
            if (useUpdateRange)
                CalOnce.CalculatesAll();
        }

        /// <summary>
        /// 自动地根据取费方案自动进行取费项参数调整
        /// 主要是，取费基数 / 取费费率
        /// </summary>
        /// <param name="item_id"></param>
        private void update_material_deploy_option_item(FeeRatioOptionConfig option)
        {
            // First throws when no material template has this option's ItemValue as its ID.
            var template = DbFactorSetting.Instance.RcjMaterialTemplates.First(m => m.ID == option.ItemValue);
            // Template types other than the two handled here change nothing and do not trigger a
            // recalculation.
            if (template.Type == "限价")
            {
                var Tep_limitPirce = DbFactorSetting.Instance.RcjMaterialLimitPrices.Where(m => m.Template_ID == option.ItemValue);
                // With CustomEqComparer the match is by substring rather than exact equality, and
                // materials that find no limit price row are skipped.
                foreach (var item in dbProject.dbCache.Items<RcjMaterial>().LeftJoin(Tep_limitPirce, m => m.Name, m => m.Material_Type, null, new CustomEqComparer()).Where(m => m.Item2 != null))
                {
                    item.Item1.LimitPrice = item.Item2.LimitPrice;
                    item.Item1.Memo = item.Item2.Remark;
                }
                CalOnce.CalculatesAll();
            }
            else if (template.Type == "单价")
            {
                var Tep_Price = DbFactorSetting.Instance.RcjMaterialPrices.Where(m => m.Template_ID == option.ItemValue);
                // Material prices are matched by exact name; unmatched materials are skipped.
                foreach (var item in dbProject.dbCache.Items<RcjMaterial>().LeftJoin(Tep_Price, m => m.Name, m => m.Name).Where(m => m.Item2 != null))
                {
                    decimal price;
                    price = 0;
                    // When both the material and the template price use kg or t, PriceTax receives
                    // the template price converted into the material's unit, and the loop moves
                    // on.
                    if (item.Item1.Unit.ToLower() == "kg"
                        || item.Item1.Unit.ToLower() == "t")
                    {
                        if (item.Item2.Unit.ToLower() == "kg"
                            || item.Item2.Unit.ToLower() == "t")
                        {
                            price = UnitHelp.Convert(item.Item2.Price, item.Item2.Unit, item.Item1.Unit, ConvertOpearte.LeftToRight);
                            item.Item1.Price = item.Item2.Price;
                            item.Item1.PriceTax = price;
                            item.Item1.Tariff = item.Item2.Tariff;
                            continue;
                        }
                    }
                    // For any other unit pair, PriceTax is set to 0, and Price and Tariff are
                    // copied unchanged.
                    item.Item1.Price = item.Item2.Price;
                    item.Item1.PriceTax = price;
                    item.Item1.Tariff = item.Item2.Tariff;
                }

                CalOnce.CalculatesAll();
            }
        }

        /// <summary>
        /// Equals returns true when the first string contains the second. The relation is therefore
        /// not symmetric, and the result depends on which key LeftJoin passes first.
        /// </summary>
        public sealed class CustomEqComparer : EqualityComparer<string>
        {
            public override bool Equals(string Name, string Material_Type)
            {
                if (Name.Contains(Material_Type))
                    return true;
                return false;
            }

            public override int GetHashCode(string obj)
            {
                // A constant hash puts every key in one bucket, so Equals is called for every pair
                // instead of being skipped on a hash mismatch.
                return 0;
            }
        }

        /// <summary>
        /// 自动地根据取费方案自动进行取费项参数调整
        /// 主要是，取费基数 / 取费费率
        /// </summary>
        /// <param name="item_id"></param>
        private void update_machine_deploy_option_item(FeeRatioOptionConfig option)
        {
            // Args for the chosen item are matched to cached base prices by TargetID against ID,
            // and each matched base price takes the arg's value as its Ratio.
            foreach (var item in DbFactorSetting.Instance.FeeTemArgs.Where(m => m.Deploy_ID == option.ItemID).LeftJoin(dbProject.dbCache.Items<RcjBasePrice>(),
                t1 => t1.TargetID, t2 => t2.ID).Where(m => m.Item2 != null))
            {
                item.Item2.Ratio = item.Item1.TargetValue;
            }
            CalOnce.CalculatesAll();
        }

        public void update_fee_detail_sum_ratio()
        {
            // Pairs every Fee with every FeeTemplateMid row, so each fee's items are checked
            // against every DIC_Code in the middle table.
            foreach (var item in dbProject.dbCache.Items<Fee>()
                .SelectMany(f => dbProject.dbCache.Items<FeeTemplateMid>(), (f, fr) => new { f.ID, f.Name, fr.DIC_Code }))
            {
                dbProject.dbCache.Items<FeeItem>()
                    .Where(m => (m.Fee_ID == item.ID) &&
                                (m.FreeBase.ToString() == item.DIC_Code))
                    .ToList()
                    .ForEach(fd_item =>
                    {
                        //自动合计私有字段
                        var fd_item_query = dbProject.dbCache.Items<FeeItem>()
                            .Where(m => m.Fee_ID == item.ID && m.PID == fd_item.ID);

                        // A percentage item with children takes the sum of all its children's
                        // ratios, provided at least one child is also a percentage; for example,
                        // children with ratios 2 and 3 give 5. Items without children keep their
                        // own ratio.
                        if (fd_item_query.Count() > 0 && fd_item.Unit == "%")
                        {
                            if (fd_item_query.Any(m => m.Unit == "%"))
                                fd_item.Ratio = fd_item_query.Sum(m => m.Ratio);
                        }
                    }
                    );
            }
        }

        #endregion
    }
}
