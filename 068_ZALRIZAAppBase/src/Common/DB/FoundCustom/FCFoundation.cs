/*
 * A SQLite model for one custom quota, linked through relationship attributes. FoundationTreeID
 * ties it to its directory, and FCFoundationItems collects the detail rows whose FCFoundationID
 * points back at it.
 */
using System.Collections.Generic;
using SQLite;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Common.DB.FoundCustom
{
    /// <summary>
    /// 自编定额
    /// </summary>
    [AlriVik.Common.Attribute.Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FoundCustom/", "FCFoundation.grid.xaml", null)]
    public class FCFoundation : AModel
    {
        public string Name { get; set; }
        public string Unit { get; set; }
        /// <summary>施工方法</summary>
        public string ShiGongFangFa { get; set; }
        /// <summary>
        /// The cache fills this from FoundationTreeID, which is the only ForeignKey to
        /// FCFoundationTree on this class.
        /// </summary>
        [ManyToOne]
        public FCFoundationTree FCFoundationTree { get; set; }

        /// <summary>
        /// 定额编号，自编的以U开头
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 所在的自编定额目录
        /// </summary>
        [ForeignKey(typeof(FCFoundationTree))]
        public string FoundationTreeID { get; set; }

        /// <summary>
        /// 定额的组成明细
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<FCFoundationDetail> FCFoundationItems { get; set; }
    }
}
