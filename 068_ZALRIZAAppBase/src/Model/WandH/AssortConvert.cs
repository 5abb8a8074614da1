using SQLite;
using SQLiteNetExtensions.Attributes;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 材料的换算
    /// </summary>
    [TemplateAttribute(path: "pack://application:,,,/Module.JalleRix;component/Resource/Template/Assort/", name: "AssortConvert.grid.xaml")]
    [Table("ASS_Convert")]
    public class AssortConvert : AModel
    {
        /// <summary>
        /// 配合比(外键)
        /// </summary>
        [ForeignKey(typeof(ProjAssort))]
        public string ASS_Assort_ID { get; set; }

        /// <summary>
        /// DFS模板ID
        /// </summary>
        public string TemplateID { get; set; }

        /// <summary>
        /// 分组
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 水
        /// </summary>
        public string Water { get; set; }

        /// <summary>
        /// 水泥
        /// </summary>
        public string Cement { get; set; }

        /// <summary>
        /// 砂
        /// </summary>
        public string Sand { get; set; }

        /// <summary>
        /// 石子
        /// </summary>
        public string Stone { get; set; }

        /// <summary>
        /// Name is expected to hold "A换B". With no '换' in it, From returns the whole name.
        /// </summary>
        [Ignore]
        public string From => Name.Split('换')[0];

        /// <summary>
        /// Needs a '换' in Name. Without one, Split returns a single element and index 1 throws
        /// IndexOutOfRangeException; a null Name throws NullReferenceException.
        /// </summary>
        [Ignore]
        public string To => Name.Split('换')[1];

        /// <summary>
        /// 替代查询
        /// </summary>
        public string ReplaceMaterialID { get; set; }

        /// <summary>
        /// 是否应用换算
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// 是否能应用
        /// </summary>
        public bool CanUsed => Checked && !string.IsNullOrEmpty(ReplaceMaterialID);

        /// <summary>
        /// Parent side of ASS_Assort_ID; ProjAssort.AssortConvertItems cascades all operations to
        /// these rows.
        /// </summary>
        [ManyToOne()]
        public ProjAssort ProjAssort { get; set; }
    }
}
