/*
 * Manages mix-ratio material conversion templates for one project. AssortConvert rows with an
 * empty ASS_Assort_ID form the template for the current template ID, and copies stamped with a
 * ProjAssort ID apply that template to one mix. Construction seeds the project cache once from
 * DbFactorSetting, resolving each row's replacement material by name. Convert swaps the matching
 * ProjAssortDetail to the replacement or back to the backed-up original, rewrites detail formulas
 * from the checked rows, adjusts cement grade and name, then has the project recalculate the mix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using DevExpress.Mvvm.Native;
using SQLite;
using ZALRIZA.AppBase.Common;
using System.Windows;
using AlriVik.Infrastucture;
using AlriVik.Infrastucture.Utility;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    /// <summary>
    /// 配合比转换模板管理，和载入
    /// </summary>
    public class AssortConvertTemplateManager
    {
        private DbProject dbProject;

        public AssortConvertTemplateManager(DbProject dbProject)
        {
            this.dbProject = dbProject;
            // Seeding in the constructor means template rows are in the cache before Source or any
            // conversion reads them.
            LoadTemplate();
        }

        /// <summary>
        /// 模板Id
        /// </summary>
        private string _Tid;
        public string Tid
        {
            get
            {
                // Until a value is set, the template ID follows the project config; setting null
                // restores that fallback, while an empty string does not.
                return _Tid ?? dbProject.PConfig.AssortConvertTemplate;
            }
            set
            {
                _Tid = value;
            }
        }

        private IEnumerable<AssortConvert> _Source;
        /// <summary>
        /// 使用模板的来源
        /// </summary>
        public IEnumerable<AssortConvert> Source {
            get
            {
                // Each read rebuilds the query from the cache, keeping only rows of the current
                // template that are not yet bound to a mix, so the result reflects Tid and the
                // cache at read time.
                _Source = dbProject.dbCache.Items<AssortConvert>().Where(m => m.TemplateID == Tid && string.IsNullOrEmpty(m.ASS_Assort_ID));
                return _Source;
            }
            set
            {
                _Source = value;
            }
        }

        /// <summary>
        /// 将模板转换为指定配合比工料转换
        /// 此时未发生换材料
        /// </summary>
        /// <param name="ASS_Assort_ID"></param>
        public List<AssortConvert> GenForAssort(string ASS_Assort_ID) {
            List<AssortConvert> data = Source.Clone().ToList();
            // Rows get new IDs and the given mix ID but are only returned, not added to the cache.
            data.ToList().ForEach(m => {
                m.ID = GenerateCode.GuidMumber;
                m.ASS_Assort_ID = ASS_Assort_ID;
            });
            return data;
        }

        public  void GenForAssortAll() {
            // Every mix-bound conversion row is removed first, so after the loop each ProjAssort
            // holds only the set freshly derived from the current template.
            dbProject.dbCache.Items<AssortConvert>().Where(m => !string.IsNullOrEmpty(m.ASS_Assort_ID)).Select(m => m.ID).ToList().ForEach(cacheChangeID =>
            {
                dbProject.dbCache.Remove(typeof(AssortConvert), cacheChangeID);
            });

            foreach (ProjAssort item in dbProject.dbCache.Items<ProjAssort>())
            {
                List<AssortConvert> data2 = Source.Clone().ToList();
                data2.ToList().ForEach(m => {
                    m.ID = GenerateCode.GuidMumber;
                    m.ASS_Assort_ID = item.ID;
                });

                // Rows are added before Convert because Convert looks up this mix's rows in the
                // cache by ASS_Assort_ID.
                dbProject.dbCache.AddList<AssortConvert>(data2);
                Convert(item, dbProject);
            }
        }

        /// <summary>
        /// 回退到模板配置
        /// </summary>
        public List<AssortConvert> RevertTemplate(DbProject dbProject, string Template_ID)
        {
            // Only cached template rows of Template_ID that have no mix ID are replaced; rows
            // already bound to mixes are left as they are.
            TableQuery<FAssortConvert> query = DbFactorSetting.Instance.Conn.Table<FAssortConvert>().Where((m => m.TemplateID == Template_ID));
            List<AssortConvert> data = dbProject.Map<List<AssortConvert>>(query);
            dbProject.dbCache.Items<AssortConvert>().Where(m => m.TemplateID == Template_ID && string.IsNullOrEmpty(m.ASS_Assort_ID)).Select(m => m.ID).ToList().ForEach(cacheChangeID =>
            {
                dbProject.dbCache.Remove(typeof(AssortConvert), cacheChangeID);
            });
            //config配置自动设置单重
            AutoSetUnionMaterial(data);
            dbProject.dbCache.AddList<AssortConvert>(data.ToList());
            return data;
        }


        public void LoadTemplate()
        {
            // Any cached AssortConvert row, whether template or mix-bound, stops seeding, so
            // seeding happens only on an empty cache.
            if (dbProject.dbCache.Items<AssortConvert>().Count() != 0)
                return;
            var query = DbFactorSetting.Instance.FAssortConvertItems;
            List<AssortConvert> data = dbProject.Map<List<AssortConvert>>(query);
            //config配置自动设置单重
            AutoSetUnionMaterial(data);
            dbProject.dbCache.AddList<AssortConvert>(data.ToList());
        }



        /// <summary>
        /// 遍历计算，只考虑三大类
        /// </summary>
        /// <param name="source"></param>
        public void AutoSetUnionMaterial(IEnumerable<AssortConvert> source) {
            // The replacement is first an RcjMaterial whose Name equals To; failing that, if To
            // mentions 32.5, 42.5 or 52.5 (checked in that order), it is the first material whose
            // name contains that grade. Example: To "水泥42.5" with no exact match takes the first
            // material containing "42.5". With no match ReplaceMaterialID stays empty.
            source.ToList().ForEach(convert => {
                convert.ReplaceMaterialID = "";
                var targetWeightMaterial = dbProject.dbCache.Items<RcjMaterial>().FirstOrDefault(m => m.Name == convert.To);
                if (targetWeightMaterial == null)
                {
                    if (convert.To.Contains("32.5"))
                    {
                        targetWeightMaterial = dbProject.dbCache.Items<RcjMaterial>().FirstOrDefault(m => m.Name.Contains("32.5"));
                    }
                    else if (convert.To.Contains("42.5"))
                    {
                        targetWeightMaterial = dbProject.dbCache.Items<RcjMaterial>().FirstOrDefault(m => m.Name.Contains("42.5"));
                    }
                    else if (convert.To.Contains("52.5"))
                    {
                        targetWeightMaterial = dbProject.dbCache.Items<RcjMaterial>().FirstOrDefault(m => m.Name.Contains("52.5"));
                    }
                }
                if (targetWeightMaterial != null)
                {
                    convert.ReplaceMaterialID = targetWeightMaterial.ID;
                }
            });
        }




        /// <summary>
        /// 转换 add 20180403
        /// </summary>
        public void Convert(ProjAssort projAssort, DbProject dbProject, IEnumerable<AssortConvert> source = null)
        {
            // By default this mix's own cached rows are applied, only those with CanUsed set, one
            // Convert call each.
            source = source ?? dbProject.dbCache.Items<AssortConvert>((m => m.ASS_Assort_ID == projAssort.ID));
            IEnumerable<ProjAssortDetail> details = dbProject.dbCache.Items<ProjAssortDetail>((m1 => m1.ASS_Assort_ID == projAssort.ID));
            foreach (AssortConvert item in source.Where(m => m.CanUsed))
            {
                Convert(projAssort, details, item);
            }
        }

        /// <summary>
        /// 转换 add 20180403
        /// </summary>
        public void Convert(ProjAssort projAssort, IEnumerable<ProjAssortDetail> details, AssortConvert convert)
        {
            // Backing up every detail also resets its ChangeFormula to *1, so each call rebuilds
            // formulas from scratch and only checked conversions set them again below.
            details.ToList().ForEach(m => BackUp_Origin(projAssort, m));
            // Dropping unnamed details also keeps the Name.Contains calls in SetDetailFormulas
            // away from null names.
            details = details.Where(m => !string.IsNullOrEmpty(m.Name));
            // All of this mix's rows, not just convert, are used to reapply the formulas of every
            // checked conversion.
            IEnumerable<AssortConvert> con = dbProject.dbCache.Items<AssortConvert>((m1 => m1.ASS_Assort_ID == projAssort.ID));
            if (convert.Checked)
            {
                // The detail to swap is the first whose GetGroup equals the row's Group, so Group
                // must be one of the values GetGroup returns (卵石, 粗砂, 水泥 or empty) for anything to
                // match.
                var nameDetail = details.FirstOrDefault(m => GetGroup(m) == convert.Group);
                var targetWeightMaterial = dbProject.dbCache.Item<RcjMaterial>(convert.ReplaceMaterialID);

                // With no matching detail, or when no material is found for ReplaceMaterialID, the
                // call returns before the mix is recalculated.
                if (nameDetail == null || targetWeightMaterial == null )
                {
                    return;
                }
                nameDetail.DetailCode = targetWeightMaterial.ID;
                nameDetail.Name = targetWeightMaterial.Name;
                nameDetail.Unit = targetWeightMaterial.Unit;
                nameDetail.Price = targetWeightMaterial.Price;
                nameDetail.LimitPrice = targetWeightMaterial.LimitPrice;
                nameDetail.Memo = targetWeightMaterial.Memo;

                con.Where(m => m.Checked).ToList().ForEach(m => {
                    SetDetailFormulas(details, m);
                });

                if (convert.Group == "水泥")
                {
                    // Example: To "水泥42.5" gives CementGrade "42.5" and a name made of the
                    // original name plus " 换水泥42.5".
                    projAssort.CementGrade = convert.To.Replace("水泥", "");
                    projAssort.Name = projAssort.OriginAssortName + " 换" + convert.To;
                }
            }
            else
            {   //修改回原来的材料单价
                //取得原来的材料ID
                var d = details.FirstOrDefault(m => m.DetailCode == convert.ReplaceMaterialID);
                // The detail to restore is the one currently holding the replacement material; if
                // none does, nothing was swapped and the call returns without recalculating.
                if (d == null)
                    return;
                var targetMaterial = dbProject.dbCache.Item<RcjMaterial>(d.OriginDetailCode);

                d.DetailCode = targetMaterial.ID;
                d.Name = targetMaterial.Name;
                d.Unit = targetMaterial.Unit;
                d.Price = targetMaterial.Price;
                d.LimitPrice = targetMaterial.LimitPrice;

                con.Where(m => m.Checked).ToList().ForEach(m =>
                {
                    SetDetailFormulas(details, m);
                });
                if (convert.Group == "水泥")
                {
                    projAssort.Name = projAssort.OriginAssortName;
                    projAssort.CementGrade = projAssort.OriginAssortCementGrade;
                }
            }
            // Recalculation runs only after a swap or a restore has been applied.
            dbProject.Calculates.Assort_Single(projAssort);
        }

        public void SetDetailFormulas(IEnumerable<ProjAssortDetail> details, AssortConvert convert)
        {

            //如果合并工料里有水，那么变更相应配合比明细的计算公式
            //如果没有就可以忽略该单位 结果就是 * 1
            ProjAssortDetail water = details.Where(m => m.Name == "水").FirstOrDefault();
            // Each lookup takes the first matching detail: water by exact name, the others by
            // substring. A name containing several of these characters can be picked by more than
            // one lookup, and the later assignment wins.
            SetDetailFormula(water, convert, convert.Water);

            ProjAssortDetail ce = details.Where(m => m.Name.Contains("水泥")).FirstOrDefault();
            SetDetailFormula(ce, convert, convert.Cement);

            ProjAssortDetail sa = details.Where(m => m.Name.Contains("砂")).FirstOrDefault();
            SetDetailFormula(sa, convert, convert.Sand);

            ProjAssortDetail st = details.Where(m => m.Name.Contains("石")).FirstOrDefault();
            SetDetailFormula(st, convert, convert.Stone);
        }

        public void SetDetailFormula(ProjAssortDetail aDetail,AssortConvert convert,string Modulus) {

            if (aDetail == null)
            {
                return;
            }
            // A checked row writes its modulus string as the formula; an unchecked one resets the
            // detail to *1.
            if (convert.Checked)
            {
                aDetail.ChangeFormula = Modulus;
                return;
            }
            defaultFormula(aDetail);
        }

        private void defaultFormula(ProjAssortDetail aDetail) {
            aDetail.ChangeFormula = "*1";
        }

        public static string GetGroup(ProjAssortDetail pd)
        {
            // Stone is checked before sand and sand before cement, so a name containing both 石 and
            // 砂 falls in 卵石; names matching none, and empty names, give an empty group.
            if (string.IsNullOrEmpty(pd.Name))
            {
                return "";
            }
            string group = "";
            if (pd.Name.Contains("石"))
            {
                group = "卵石";
            }
            else if (pd.Name.Contains("砂"))
            {
                group = "粗砂";
            }
            else if (pd.Name.Contains("水泥"))
            {
                group = "水泥";
            }
            return group;
        }

        /// <summary>
        /// 备份
        /// </summary>
        /// <param name="projAssort"></param>
        /// <param name="aDetail"></param>
        public void BackUp_Origin(ProjAssort projAssort, ProjAssortDetail aDetail) {

            // The ?? keeps the first recorded code on repeated calls, so a later backup of an
            // already swapped detail does not record the replacement as the origin.
            aDetail.OriginDetailCode = aDetail.OriginDetailCode ?? aDetail.DetailCode;
            defaultFormula(aDetail);
            // Origin name and grade are captured only while OriginAssortName is empty, that is on
            // the first backup of this mix.
            if (string.IsNullOrEmpty(projAssort.OriginAssortName))
            {
                projAssort.OriginAssortCementGrade = projAssort.CementGrade;
                projAssort.OriginAssortName = projAssort.Name;
            }
        }

    }
    
}
