/*
 * Node of the report field configuration tree, shown through the grid template named in its
 * Template attribute.
 */
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common;
using AlriVik.Common.Attribute;
namespace ZALRIZA.AppBase.Model.Report
{
    [System.Diagnostics.DebuggerDisplay("{Name}-{DisplayName}")]
    [Template("pack://application:,,,/Module.ReportXlsx;component/Resource/Template/", "reportConfiguraField.tree.grid.xaml", null)]
    public class FieldEnity: AModel, IIdPid, IODR
    {
        public string PID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// UnionName combines DisplayName and Name: DisplayName "Area" with Name "area" gives "Area
        /// (area)". Equal values, including both being null, return DisplayName alone.
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// 显示 UnionName
        /// </summary>
        public string UnionName => DisplayName == Name ? DisplayName : $"{DisplayName} ({Name})";
        public int ODR { get; set; }
        public int ODRInChilds { get; set; }
        public int Level { get; set; }
    }
}
