/*
 * Keeps the material-master formula rows of one calculation template in the project cache, along
 * with the per-material values of their dynamic fields. The constructor first seeds the cache from
 * the factor-setting store if it is empty. It then filters the cached rows by template and assigns
 * them to Source. Source's setter expands every row's formula, collects the rows referenced by the
 * project's configured formula into FormualMap, and expands that configured formula into
 * FormulaFlat. The dynamic-field methods read and write per-material values in the same cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    public class RcjMaterialMasterFormualManager
    {
        DbProject dbProject;
        Dictionary<string, RcjMaterialMasterFormual> _dic_RcjMaterialMasterFormual_used;
        string _Tid;
        IEnumerable<RcjMaterialMasterFormual> _Source;
        public RcjMaterialMasterFormualManager(DbProject dbProject)
        {
            this.dbProject = dbProject;
            // Must run before the query below so that the cache already holds the template rows it
            // filters.
            LoadTemplate();
            // Assigned through the setter so that FormualMap and FormulaFlat are rebuilt from this
            // sequence.
            Source = dbProject.dbCache.Items<RcjMaterialMasterFormual>().Where(m => m.Template_ID == Tid).OrderBy(m => m.ODR);
        }
        public Dictionary<string, RcjMaterialMasterFormual> FormualMap { get => _dic_RcjMaterialMasterFormual_used; set => _dic_RcjMaterialMasterFormual_used = value; }
        /// <summary>
        /// An explicitly set id wins; otherwise the template named in the project configuration is
        /// used.
        /// </summary>
        public string Tid { get => _Tid ?? dbProject.PConfig.MaterialMasterCalculateTemplate; set => _Tid = value; }
        public String FormulaFlat { get; private set; }
        public String FormulaPlaceholder { get => FormulaFlat?.FormulaToPlaceholder(); }
        public String ConfigFormula { get => dbProject.PConfig.MaterialMasterCalculateFormula; }

        public IEnumerable<RcjMaterialMasterFormual> Source { get => _Source; set 
            {
                // Writes FlatFormula and MathematicalFormula onto each row in place before the
                // rows are read below.
                GenerateMathematicalFlat(value);
                FormualMap = GetUseFormulaItems(value, ConfigFormula);

                FormulaFlat = GenerateMathematicalFlat(value, ConfigFormula);
                _Source = value;
            } 
        }

        public void GenerateMathematicalFlat(IEnumerable<RcjMaterialMasterFormual> rows)
        {
            // Keys are trimmed names, so two rows whose names differ only by surrounding spaces
            // make ToDictionary throw.
            Dictionary<string, string> dic_formula = rows.ToDictionary(m => m.Name.Trim(), m1 => m1.Formula);
            rows.ToList().ForEach(row =>
            {
                // Each row's formula is resolved against every name in the same row set, which is
                // why the dictionary is built from all rows first.
                row.FlatFormula = Calculates.flat_materilMaster_formula(dic_formula, row.Formula, row.Formula);
                row.MathematicalFormula = row.FlatFormula?.FormulaToPlaceholder();
            });
        }
        public String GenerateMathematicalFlat(IEnumerable<RcjMaterialMasterFormual> rows, string Formula)
        {
            return Calculates.flat_materilMaster_formula(rows.ToDictionary(m => m.Name.Trim(), m1 => m1.Formula), Formula, Formula);
        }
        public Dictionary<string, RcjMaterialMasterFormual> GetUseFormulaItems(IEnumerable<RcjMaterialMasterFormual> source, string master_formula)
        {
            // Gathers operand names from the master formula and from the formula of each row
            // flagged UseFormula, keeping first-seen order. For example, master "A+B" plus a
            // UseFormula row "C*2" gives A, B, C.
            var fors = master_formula.SplitOperationIgnoreNumber().Select(m => m)
                .Concat(source.Where(m => m.UseFormula)
                .Select(m => m.Formula.SplitOperationIgnoreNumber()).SelectMany(m => m)).Distinct().ToArray();

            // Keeps the rows whose untrimmed Name is one of those tokens, ordered by token
            // position. With tokens A, B, C and rows C and A, the map holds A then C. Duplicate
            // names throw.
            return source.Where(m => fors.Contains(m.Name)).Distinct().OrderBy(t1 => Array.IndexOf(fors, t1.Name)).ToDictionary(m => m.Name, m1 => m1);
        }

        /// <summary>
        /// Replaces the cached rows of one template with a fresh mapping from the factor-setting
        /// database and returns them sorted by ODR.
        /// </summary>
        public List<RcjMaterialMasterFormual> RevertTemplate(DbProject dbProject, string Template_ID)
        {
            var LdllFormual = DbFactorSetting.Instance.Conn.Table<FRcjMaterialMasterFormual>().Where(m => m.Template_ID == Template_ID);
            var list = dbProject.Map<List<RcjMaterialMasterFormual>>(LdllFormual).OrderBy(m => m.ODR);


            // The ids are copied to a list first so the cache is not enumerated while entries are
            // being removed.
            foreach (var id in dbProject.dbCache.Items<RcjMaterialMasterFormual>().Where(m => m.Template_ID == Template_ID).Select(m => m.ID).ToList())
            {
                dbProject.dbCache.Remove(typeof(RcjMaterialMasterFormual), id);
            }
            dbProject.dbCache.AddList(list.ToList());

            return list.ToList().OrderBy(m => m.ODR).ToList();
        }

        public void LoadTemplate()
        {

            // Skips loading when any row of this type is already cached, whatever its template, so
            // existing project edits are kept.
            if (dbProject.dbCache.Items<RcjMaterialMasterFormual>().Count() != 0) return;
            var fRcjMaterials = DbFactorSetting.Instance.FRcjMaterialMasterFormuals;
            var list = dbProject.Map<List<RcjMaterialMasterFormual>>(fRcjMaterials);
            list.GroupBy(m => m.Template_ID).ToList().ForEach((m) =>
            {
                var templates = m.ToList();
                // Expands the formulas per template because names are resolved only among rows of
                // the same template.
                GenerateMathematicalFlat(templates);
            });
            // Clears the type's cache entries before the mapped rows are added.
            dbProject.dbCache.ClearItem(typeof(RcjMaterialMasterFormual).FullName);
            dbProject.dbCache.AddList(list.ToList());
        }

        public IEnumerable<RcjMaterialMasterFormual> query_RcjMaterialMasterFormual_exclude_price
        {
            get
            {
                // Rows whose field is "Price" are left out; all other rows pass through in Source
                // order.
                return Source.Where(m => m.FieldName != "Price");
            }
        }

        public void AddDynamicCols(RcjMaterial rcjMaterial, string currentFormual)
        {
            // Only rows flagged EndUser among those referenced by the given formula get a dynamic
            // field, and each field starts at zero.
            foreach (var keyValue in GetUseFormulaItems(Source, currentFormual).Where(m => m.Value.EndUser))
            {
                dbProject.dbCache.Add(new DynamicField()
                {
                    Table = "RcjMaterial",
                    Category = "RcjMaterialMasterFormual",
                    OriginID = rcjMaterial.ID,
                    FieldName = keyValue.Value.FieldName,
                    Value = 0
                });
            }
        }
        public void SetOrAddDynamicFiledValue(RcjMaterial rcjMaterial, string FieldName, decimal value)
        {
            var dynamic_id = "RcjMaterialRcjMaterialMasterFormual" + rcjMaterial.ID + FieldName;
            // Looks the field up by a key joining a fixed prefix, the material ID and the field
            // name; when it is absent, a new field is added instead.
            var dynamicField = dbProject.dbCache.Item<DynamicField>(dynamic_id);
            if (dynamicField == null)
            {
                dbProject.dbCache.Add(new DynamicField()
                {
                    Table = "RcjMaterial",
                    Category = "RcjMaterialMasterFormual",
                    OriginID = rcjMaterial.ID,
                    FieldName = FieldName,
                    Value = value
                });
            }
            else
            {
                dynamicField.Value = value;
            }
        }

        public decimal GetOrAddDynamicFiledValue(RcjMaterial rcjMaterial, string FieldName)
        {
            decimal result = 0;
            var dynamic_id = "RcjMaterialRcjMaterialMasterFormual" + rcjMaterial.ID + FieldName;
            var dynamicField = dbProject.dbCache.Item<DynamicField>(dynamic_id);
            // When the field is absent, it is created with zero so later lookups find it, and 0 is
            // returned.
            if (dynamicField == null)
            {
                dbProject.dbCache.Add(new DynamicField()
                {
                    Table = "RcjMaterial",
                    Category = "RcjMaterialMasterFormual",
                    OriginID = rcjMaterial.ID,
                    FieldName = FieldName,
                    Value = 0
                });
            }
            else
            {
                result = dynamicField.Value;
            }
            return result;
        }

    }
}
