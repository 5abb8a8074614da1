/*
 * Maps a report group row in REP_Group that owns a list of ReportBody rows and exposes ODR for
 * ordering through IODR.
 */
using System.Collections.Generic;
using SQLite;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.Common;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model
{
    [Table("REP_Group")]
    [Template("pack://application:,,,/Module.ReportXlsx;component/Resource/Template/", "reportGroup.grid.xaml", null)]
    public class ReportGroup : FrameCore.AModel, IODR
    {
        /// <summary>
        /// 报表类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        public int ODR { get; set; }

        #region Children

        /// <summary>
        /// CascadeOperation.All makes the SQLiteNetExtensions WithChildren calls read, insert and
        /// delete these bodies together with the group; each body points back through its
        /// Template_ID.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public virtual List<ReportBody> ReportBodys { get; set; }

        #endregion Children
    }
}
