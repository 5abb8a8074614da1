/*
 * Adds standard report settings to a PropertyBag and reads values back from it, including values
 * held as PropertyValueFormat filter parameters. The Attach methods register hidden enum
 * drop-downs and a print option and return the bag for chaining. Every TryPVFormat overload ends
 * in the five-output one, which finds the single PropertyValueFormat whose parameters name the
 * field, builds its option model and reads the field from it; the shorter overloads discard the
 * outputs they do not expose.
 */
using DevExpress.Xpf.Editors;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Xpf.PropertyGrid;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.Component;
using System.Xml.Serialization;

namespace Module.ReportXlsx.Common
{
    public static class PropertyBagExtensions
    {
        public static PropertyBag AttachDataSourceName(this PropertyBag Properties, SourceItem DataSourceName = SourceItem.None)
        {
            // Hidden from browsing; the value records the enum's full type name, and the drop-down
            // names that enum as its source with Code as value member and Name as display member.
            var m = new PropertyMetaDrowDown()
            {
                Name = "DataSourceName",
                Category = "报表信息",
                Description = "设置要报表要打印的数据源",
                DisplayName = "数据源",
                IsBrowsable = false,
                ReadOnly = false,
                Value = new PropertyValue(DataSourceName) { TypeMeta = typeof(SourceItem).FullName },
                SourceObjName = typeof(SourceItem).FullName,
                ValueMember = "Code",
                DisplayMember = "Name",
            };
            Properties.AddObjeProperty(m.Name, m).UseAttribute(typeof(FilterDicConverter));
            return Properties;
        }
        public static PropertyBag AttachDuplicateHeaderFoote(this PropertyBag Properties)
        {
            // Defaults to true, under the 打印 (printing) category.
            Properties.AddVirtualProperty("DuplicateHeaderFoote", new PropertyValue(true), PropertFlag.None, "打印", "重复表头表尾", "当报表有多页时，每一页都会包含表头表尾", false, true);
            return Properties;
        }
        public static PropertyBag AttachProjectX(this PropertyBag Properties, ReportTypeEnum ProjectX = ReportTypeEnum.None)
        {
            // Same pattern as AttachDataSourceName, for the report type enum.
            var px = new PropertyMetaDrowDown()
            {
                Name = "ProjectX",
                Category = "报表信息",
                DisplayName = "报表类型",
                IsBrowsable = false,
                ReadOnly = false,
                Value = new PropertyValue(ProjectX) { TypeMeta = typeof(ReportTypeEnum).FullName },
                SourceObjName = typeof(ReportTypeEnum).FullName,
                ValueMember = "Code",
                DisplayMember = "Name",
            };
            Properties.AddObjeProperty(px.Name, px).UseAttribute(typeof(FilterDicConverter));

            return Properties;
        }


        /// <summary>
        /// Casts the stored raw object directly, so T must match its runtime type exactly (a boxed
        /// int cannot be read as long); a null entry or value gives default(T).
        /// </summary>
        public static T GetValue<T>(this PropertyBag pb, string key)
        {
            var val = pb.Get(key);
            if (val != null && val.Value != null)
            {
                return (T)(val.Value.Value);
            }
            return default(T);
        }

        /// <summary>
        /// Looks the entry up by the key's ToString text and reads through PropertyValue.GetValue,
        /// so a PropertyValueFormat yields its filled template instead of the raw text.
        /// </summary>
        public static T GetValue<T>(this PropertyBag pb, AdvancePropertyBag key)
        {
            var val = pb.Get(key.ToString());
            if (val != null && val.Value != null)
            {
                return val.Value.GetValue<T>();
            }
            return default(T);
        }

        public static IEnumerable<PropertyValueFormat> PVFormats(this PropertyBag pb)
        {
            // Skips disabled entries and those whose value is not a PropertyValueFormat.
            return pb.Where(m => !m.Value.Disble).Select(m => m.Value.Value).OfType<PropertyValueFormat>();
        }
        public static PropertyValueFormat PVFormat(this PropertyBag pb,string propertyName)
        {
            // SingleOrDefault gives null when no format names the field and throws when two do.
            return pb.PVFormats().Where(m => m.ValueParmas.ContainsKey(propertyName)).SingleOrDefault();
        }
        #region TryPVFormat


        public static bool TryPVFormat<T>(this PropertyBag pb, string propertyName, out PropertyValueFormat pvf, out T mod, out PropertyValueFormat.ValueInfo value)
        {
            return pb.TryPVFormat(propertyName, out pvf, out mod, out value, out object _);
        }
        /// <summary>
        /// When the field is found, copies its value, or defaultValue when it reads null, into mod,
        /// which is first replaced by the freshly built model if null; unlike the other overloads
        /// this succeeds even when the field holds null.
        /// </summary>
        public static bool TryPVFormatRef<T>(this PropertyBag pb, string propertyName,ref T mod, object defaultValue=null)
        {
            
            pb.TryPVFormat(propertyName, out _, out T model, out PropertyValueFormat.ValueInfo value, out object  property);
            if (model!=null && value!=null)
            {
                if (mod==null)
                {
                    mod =model;
                }
                mod.GetType().GetProperty(propertyName).SetValue(mod, property??defaultValue);
                return true;
            }
            return false;
        }
        public static bool TryPVFormat<T>(this PropertyBag pb, string propertyName, out T mod)
        {
            return pb.TryPVFormat(propertyName, out _, out mod, out _, out object _);
        }
        public static bool TryPVFormat<T, V>(this PropertyBag pb, string propertyName, out V property)
        {
            return pb.TryPVFormat(propertyName, out _, out T _, out _, out property);
        }
        public static bool TryPVFormat(this PropertyBag pb, string propertyName, out PropertyValueFormat.ValueInfo value)
        {
            return pb.TryPVFormat(propertyName, out _, out object _, out value, out object _);
        }

        public static bool TryPVFormat<T, V>(this PropertyBag pb, string propertyName, out PropertyValueFormat.ValueInfo value, out V property)
        {
            return pb.TryPVFormat(propertyName, out _, out T _, out value, out property);
        }

        public static bool TryPVFormat<T, V>(this PropertyBag pb, string propertyName, out T mod, out PropertyValueFormat.ValueInfo value, out V property)
        {
            return pb.TryPVFormat(propertyName, out _, out mod, out value, out property);
        }

        /// <summary>
        /// True only when the format, a model of type T, the parameter entry and a non-null field
        /// value are all found, so a field holding null reports false. GetOptionModel builds the
        /// model anew on each call, and property is read from it by reflection and cast to V.
        /// </summary>
        public static bool TryPVFormat<T, V>(this PropertyBag pb, string propertyName, out PropertyValueFormat pvf, out T mod, out PropertyValueFormat.ValueInfo value, out V property)
        {

            pvf = pb.PVFormat(propertyName);
            var model = pvf?.GetOptionModel;
            if (model is T)
            {
                mod = (T)(model);
            }
            else
            {
                mod = default(T);
            }
            value = pvf?.ValueParma(propertyName);
            property = mod == null ? default(V) : (V)(mod.GetType().GetProperty(propertyName)?.GetValue(mod));

            return pvf != null && mod != null && value != null && property!=null;
        }

        #endregion
    }
}
