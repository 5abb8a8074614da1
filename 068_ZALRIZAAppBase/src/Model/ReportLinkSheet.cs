/*
 * Stores one linkage entry for a report in REP_ReportLinkSheet: the sheet name, the LinkType shown
 * as a static combo box, the owning report id and an ODR order.
 */
using System.Diagnostics;
using SQLite;
using ZALRIZA.AppBase.Common;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// 报表联动model
    /// </summary>
    [DebuggerDisplay("{SheetName}-{LinkType}")]
    [Table("REP_ReportLinkSheet")]
    [Template("pack://application:,,,/Module.ReportXlsx;component/Resource/Template/", "ReportLinkSheet.grid.xaml", null)]
    public class ReportLinkSheet : FrameCore.AModel, IODR
    {
        /// <summary>
        /// 联动类型
        /// </summary>
        [MetaField(typeof(LinkType), FieldControlType = FieldControlType.ComboBox, EnumMetaTo = MetaFieldAttribute.EnumMetaType.Static)]
        public LinkType LinkType { get; set; }

        public string SheetName { set; get; }

        /// <summary>
        /// This is a plain string key with no ForeignKey attribute, so no relation is loaded for it
        /// automatically.
        /// </summary>
        public string ReportID { get; set; }

        public int ODR { get; set; }
    }
}
