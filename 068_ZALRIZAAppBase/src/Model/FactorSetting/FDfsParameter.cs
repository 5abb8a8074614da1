/*
 * Maps one row of DFS_Parameter through sqlite-net as a named decimal value with a display name
 * and a Type. The debugger shows each row as its Name and Value.
 */
using SQLite;
using System;
using System.Diagnostics;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    [Table("DFS_Parameter")]
    [DebuggerDisplay("{Name} - {Value}")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "DFS_Parameter.grid.xaml", null)]
    public class FDfsParameter : AModel
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public decimal Value { get; set; }
        public MMMSA Type { get; set; }
        public int ODR { get; set; }
    }
}
