/*
 * Maps a report body row in REP_Report and links it many-to-one to its owning ReportGroup through
 * Template_ID, so each body belongs to at most one group.
 */
using System.Diagnostics;
using SQLite;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.Common;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// 报表主体
    /// </summary>
    [Table("REP_Report")]
    [Template("pack://application:,,,/Module.ReportXlsx;component/Resource/Template/", "reportBody.tree.grid.xaml", null)]
    [DebuggerDisplay("{Name}-{ODR}")]
    public class ReportBody : FrameCore.ReportAModel, FrameCore.IReportTemplate
    {
        [ForeignKey(typeof(ReportGroup))]
        public string Template_ID { get; set; }

        #region Children

        /// <summary>
        /// SQLiteNetExtensions fills this from Template_ID when relations are loaded.
        /// </summary>
        [ManyToOne]
        public virtual ReportGroup ReportTemplate { get; set; }

        #endregion Children
    }
}
