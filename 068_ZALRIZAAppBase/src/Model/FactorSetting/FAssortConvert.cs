/*
 * Maps one row of the ASS_Convert table through sqlite-net, keeping the water, cement, sand and
 * stone amounts as strings. The Ignore-marked From and To are worked out from Name each time they
 * are read, so they are never stored as columns.
 */
using SQLite;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    /// <summary>
    /// 配比换算
    /// </summary>
    [Table("ASS_Convert")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "ASS_Convert.grid.xaml", null)]
    public class FAssortConvert : AModel
    {
        public string TemplateID { get; set; }
        public string Group { get; set; }
        public string Name { get; set; }
        public string Water { get; set; }
        public string Cement { get; set; }
        public string Sand { get; set; }
        public string Stone { get; set; }

        /// <summary>
        /// Name must hold the character 换 between two parts: for "A换B", From gives "A" and To gives
        /// "B".
        /// </summary>
        [Ignore]
        public string From { get { return this.Name.Split('换')[0]; } }
        [Ignore]
        public string To { get { return this.Name.Split('换')[1]; } }

        public bool Checked { get; set; }
    }
}
