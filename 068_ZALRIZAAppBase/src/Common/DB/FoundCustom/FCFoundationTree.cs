/*
 * A SQLite model for a custom quota directory. The cache fills FCFoundations with the quotas whose
 * FoundationTreeID matches this directory's key.
 */
using System.Collections.Generic;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Common.DB.FoundCustom
{
    /// <summary>
    /// 自编定额目录
    /// </summary>
    [AlriVik.Common.Attribute.Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FoundCustom/", "FCFoundationTree.grid.xaml", null)]
    public class FCFoundationTree : AModel
    {
        public string Name { get; set; }
        /// <summary>
        /// PID has no ForeignKey attribute, so the cache code never links directories to one
        /// another through it.
        /// </summary>
        public string PID { get; set; }
        public int ODR { get; set; }

        /// <summary>
        /// 目录下的定额
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<FCFoundation> FCFoundations { get; set; }
    }
}
