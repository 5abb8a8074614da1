/*
 * Fills the FreeBase column's combo choices for the fee formula grid with number and name pairs
 * drawn from two sources.
 */
using DevExpress.Xpf.Editors.Settings;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture.Common;

namespace Module.JalleRix.Common
{
    public static class ModuleUnity
    {

        public static void Bind_FreeBase_Column_ItemsSource(this GridControlBase gridControl, DbCache dbCache)
        {
            // 设置 费用公式 -费用类别 选项菜单
            ComboBoxEditSettings itemSource_FreeBase = gridControl.ColumnEditSettings<ComboBoxEditSettings>("FreeBase");
            // Each GljType member gives its numeric value paired with its Description attribute,
            // or with its member name when it has none.
            IEnumerable<j<long, string>> gljMaps = System.Enum.GetNames(typeof(GljType)).Select((string x) =>
            {
                var MemberInfos = typeof(GljType).GetMember(x).First();
                var value = (GljType)System.Enum.Parse(typeof(GljType), MemberInfos.Name);
                var Description = MemberInfos.GetCustomAttribute<DescriptionAttribute>()?.Description ?? MemberInfos.Name;
                return new j<long, string>((long)value, Description);
            });
            // Each DIC_Code must hold a whole number within long range, or long.Parse throws when
            // the sequence is enumerated.
            IEnumerable<j<long, string>> joMaps = dbCache.Items<FeeTemplateMid>().Select(m => new j<long, string>(long.Parse(m.DIC_Code), m.Name));
            // Union is deferred, so both sources are read only when the combo enumerates its
            // items, and equal pairs appear once.
            itemSource_FreeBase.ItemsSource = gljMaps.Union(joMaps);
        }




    }
}
