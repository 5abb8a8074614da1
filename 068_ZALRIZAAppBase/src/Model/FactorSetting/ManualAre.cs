/*
 * Maps one row of RCJ_ManualAre through sqlite-net: an area type plus province, city and county
 * names, all held as strings.
 */
using SQLite;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "ManualAre.grid.xaml", null)]
    [Table("RCJ_ManualAre")]
    public class ManualAre:AModel
    {
        public string AreaType { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string County { get; set; }
    }
}
