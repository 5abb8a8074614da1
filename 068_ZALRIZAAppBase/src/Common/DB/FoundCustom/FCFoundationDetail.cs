/*
 * A SQLite model for one component line of a custom quota. Its FCFoundationID foreign key lets the
 * cache code place it in the matching FCFoundation's FCFoundationItems.
 */
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Common.DB.FoundCustom
{
    /// <summary>
    /// 自编定额的组成明细
    /// </summary>
    [AlriVik.Common.Attribute.Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FoundCustom/", "FCFoundationDetail.grid.xaml", null)]
    public class FCFoundationDetail : AModel
    {
        /// <summary>人材机编码</summary>
        public string DetailCode { get; set; }
        public decimal Amount { get; set; }
        public GljType GljType { get; set; }

        /// <summary>
        /// 所属定额
        /// </summary>
        [ForeignKey(typeof(FCFoundation))]
        public string FCFoundationID { get; set; }
    }
}
