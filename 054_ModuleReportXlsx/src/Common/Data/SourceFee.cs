/*
 * Builds the fee report as one flat list of dynamic rows. Fees whose Type is not "-" are grouped
 * by Type, and each group adds a header row numbered in Chinese numerals, followed by one row per
 * fee holding its ratio for each FeeTemplateMid column. The field list is taken from the last row
 * built, and GetDetailFiledValue reads cell values back out of these dictionary rows by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using System.Reflection;
using ZALRIZA.AppBase.Common;
using System.Data;
using Fee = ZALRIZA.AppBase.Model.WandH.Fee;
using FeeItem = ZALRIZA.AppBase.Model.WandH.FeeItem;

namespace Module.ReportXlsx.Common.Data
{
    public class SourceFee : EReport
    {
       

        public SourceFee(ReportAModel rb) : base(SourceItem.FEE_Fee, rb)
        {

        }
        public override IEnumerable<FieldEnity> FieldEnitys
        {
            get {
                // Field names come from the last row built, which is a fee row, so they include 标识
                // and every template column. If no fee has a type other than "-", only the root
                // field is listed.
                dynamic FeeFields = DataSource.LastOrDefault() as IDictionary<string, object> ?? new Dictionary<string, object>();
                // The "FEE_Fee" field named after this source is the parent of each column field
                // added below, and each of those passes the row key as both of its first two
                // arguments.
                var 费用元数量 = ReportSourceManater.new_customize_fieldName("FEE_Fee", this.Name);
                var retlst = new List<FieldEnity>() { 费用元数量 };
                foreach ( var s in FeeFields) {
                    retlst.Add(ReportSourceManater.new_customize_fieldName(s.Key, s.Key,费用元数量));
                }
                return retlst;
            }
        }

        /// <summary>
        /// The list is rebuilt from dbCache on every read, so reading FieldEnitys also runs a full
        /// rebuild.
        /// </summary>
        protected IEnumerable<object> DataSource
        {
            get
            {
                var ds = new List<object>();
               
                // Adding through the dictionary interface throws if the key already exists, so a
                // template Name that repeats another template or a fixed key such as 名称 stops the
                // build.
                Action< string, object , System.Dynamic.ExpandoObject > DyHandle = (key, value,dynam)=> ((IDictionary<string, object>)dynam).Add(key, value);

                //按类型分组输出
                var list =  dbCache.Items<Fee>().Where(m=>m.Type != "-").GroupBy(m=>m.Type);
                for (int i = 0; i < list.Count(); i++)
                {
                    var o = list.ElementAt(i);
                    dynamic group = new System.Dynamic.ExpandoObject();
                    // The group's position sets the number: the first group (i = 0) passes 1 to
                    // GetchineseString. Both 名称 and 类型 hold the Type key, and the other cells stay
                    // null.
                    DyHandle("序号", ZALRIZA.AppBase.Common.IntToChinese.GetchineseString(i + 1), group);
                    DyHandle("名称", o.Key, group);
                    DyHandle("类型", o.Key, group);
                    DyHandle("打印", null, group);
                    DyHandle("备注", null, group);
                    //扩展栏位

                    dbCache.Items<FeeTemplateMid>().ToList().ForEach(f => {
                        DyHandle(f.Name, null, group);
                    });
                 
                    ds.Add(group);
                    var items = o.ToList();
                    items.ForEach(fee =>
                    {
                        dynamic obj = new System.Dynamic.ExpandoObject();
                       var dic = (IDictionary<string, object>)obj;
                        dic.Add("标识", fee.DIC_Code);
                        // Fee rows are numbered from 1 within their own group, and the count
                        // restarts for each Type.
                        dic.Add("序号", items.IndexOf(fee) + 1);
                        dic.Add("名称", fee.Name);
                        dic.Add("类型", fee.Type);
                        dic.Add("打印", fee.Print);
                        dic.Add("备注", fee.Memo);
                        // Columns are added here in ODR order. Because the last row is a fee row,
                        // this is the order that FieldEnitys exposes.
                        dbCache.Items<FeeTemplateMid>().OrderBy(f => f.ODR ).ToList().ForEach(f => {

                            // The template's DIC_Code is parsed as a long to match FreeBase, so a
                            // non-numeric code throws. A fee with no matching item gets a ratio of
                            // 0.
                            var feeitems = dbCache.Items<FeeItem>().FirstOrDefault(m => m.Fee_ID == fee.ID && m.FreeBase == long.Parse(f.DIC_Code));

                            dic.Add(f.Name, feeitems?.Ratio ?? 0);
                        });
                        ds.Add(obj);
                    });
                    
                }

                
                return ds;
            }
        }

        public override IEnumerable<object> GetDataSource()
        {
            return DataSource;
        }
        public override object GetDetailFiledValue(object o, List<string> SplitEntity)
        {
            object v = null;
            var oexp = o as IDictionary<string, object>;
            if (oexp != null)
            {
                
                // For a path of two or more parts whose first part is not the row's type name, the
                // first part must exist as a key, and the last part is read by reflection as a
                // property of that value. Otherwise the last part is looked up directly, so ["名称"]
                // returns the row's name and a missing key gives null.
                if (SplitEntity.Count >= 2 && SplitEntity.First() != o.GetType().Name)
                {
                    var nestedValue = oexp[SplitEntity.First()];
                    v = nestedValue?.GetType().GetProperty(SplitEntity.Last())?.GetValue(nestedValue) ?? null;
                }
                else
                {
                   if(oexp.ContainsKey(SplitEntity.Last())) v = oexp[SplitEntity.Last()] ?? null;
                    else v = null;
                }
            }
            return v;
        }

    }
}
