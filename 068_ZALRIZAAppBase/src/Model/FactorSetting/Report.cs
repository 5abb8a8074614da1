/*
 * Defines two sqlite-net tables linked by SQLiteNetExtensions attributes: REP_Template holds
 * report templates, and REP_Report holds their bodies. Each body points to its template through
 * Template_ID. The relationship properties are filled only by the extensions' WithChildren calls,
 * which read and write a template together with its bodies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using SQLite;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    /// <summary>
    /// 报表模板
    /// </summary>
    [Table("REP_Template")]
    [Template("pack://application:,,,/Module.ReportXlsx;component/Resource/Template/", "reportTemplate.grid.xaml", null)]
    public class FReportTemplate : AModel, IODR
    {
        public string Tem_ID { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }
        public int ODR { get; set; }


        /// <summary>
        /// CascadeOperation.All makes the WithChildren insert, read and delete calls act on these
        /// bodies along with the template. Plain sqlite-net reads leave the list unset.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public virtual List<FReportBody> ReportBodys { get; set; }
    }

    [Table("REP_Report")]
    [DebuggerDisplay("{Name}-{ODR}")]
    [Template("pack://application:,,,/Module.ReportXlsx;component/Resource/Template/", "reportBody.tree.grid.xaml", null)]
    public class FReportBody : ReportAModel, IReportTemplate
    {

        /// <summary>
        /// Holds the key of the owning template. The extensions match it against FReportTemplate to
        /// fill both ReportTemplate and ReportBodys.
        /// </summary>
        [ForeignKey(typeof(FReportTemplate))]
        public string Template_ID { get; set; }

        /// <summary>
        /// Filled from Template_ID only when the body is loaded through the extensions.
        /// </summary>
        [ManyToOne]
        public virtual FReportTemplate ReportTemplate { get; set; }
    }
}
