/*
 * Turns the cached DFS station parameters into report rows. It keeps one station per station type
 * and copies each of that station's parameters into a report DfsParameter, with a unit guessed
 * from the display name. It then narrows the rows by the SourceTypeEnum option read from the
 * report's property bag.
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

namespace Module.ReportXlsx.Common.Data
{
    public class SourceDFS : EReport
    {

        public SourceDFS(ReportAModel rb) : base(SourceItem.SourceDFS, rb)
        {

        }
        /// <summary>
        /// The tests run in order and the first match wins, so a display name holding both "%" and
        /// "kW·h" gets "%". A name with none of the markers gets an empty unit.
        /// </summary>
        private string _getunit(ZALRIZA.AppBase.Model.WandH.DfsParameter p)
        {
            if (p.DisplayName.Contains("%") || p.DisplayName.Contains("比") || p.DisplayName.Contains("系")) return "%";
            else if (p.DisplayName.Contains("kW·h")) return "kW·h";
            else if (p.DisplayName.Contains("m3") || p.DisplayName.Contains("m³")) return "m³";
            else if (p.DisplayName.Contains("费用")) return "元";
            return "";
        }

        public override IEnumerable<object> GetDataSource()
        {


            // Only the first station of each Type is kept, so parameters of other stations that
            // share that Type are left out of the join. The query is deferred and reads the cache
            // only when it is enumerated.
            IEnumerable<ZALRIZA.AppBase.Model.Report.DfsParameter> st = from f in dbCache.Items<DfsStation>().GroupBy(m=>m.Type).Select(m=>m.First())
                                                                   join b in dbCache.Items<ZALRIZA.AppBase.Model.WandH.DfsParameter>()
                                                                   on f.ID equals b.DFS_Station_ID
                                                                   select new ZALRIZA.AppBase.Model.Report.DfsParameter() { Name = b.Name, DisplayName = b.DisplayName, Type = b.Type, Value = b.Value,Unit=_getunit(b) };


            ReportBody.PropBag<PropertyBag>().TryPVFormat<ZALRIZA.AppBase.Model.Report.RcjDFSOption, ZALRIZA.AppBase.Model.Report.RcjDFSOption.SourceType>("SourceTypeEnum", out var srcType);
            //分类取值
            switch (srcType)
            {
                case ZALRIZA.AppBase.Model.Report.RcjDFSOption.SourceType.机械发电:
                    // Unlike the other cases, this one yields groupings rather than single
                    // parameters: rows whose Name contains "电_D" go under the key "电网供电", and the
                    // rest under "机械发电".
                    return from m in st
                           where m.Type == MMMSA.D取暖系统运行
                           group m by !m.Name.Contains("电_D") ? "机械发电" : "电网供电";
                case ZALRIZA.AppBase.Model.Report.RcjDFSOption.SourceType.电网供电:
                    return from m in st
                           where m.Type == MMMSA.DS教学科研 select m;
                case ZALRIZA.AppBase.Model.Report.RcjDFSOption.SourceType.其它:
                    return from m in st
                           where m.Type == MMMSA.S损益 select m;
                // Any other option value returns every joined parameter without filtering.
                default: return st;
            }
        }

        /// <summary>
        ///  实体字段
        /// </summary>
        public override IEnumerable<FieldEnity> FieldEnitys
        {
            get
            {
                return ReportSourceManater.creat_by_modelProperties(typeof(ZALRIZA.AppBase.Model.Report.DfsParameter), this.Name);
            }
        }
    }
}
