/*
 * Turns a filter template held in a property value into editable per-field parameters and back
 * into a filter string, and registers property metadata in a property bag. PropertyValueFormat
 * splits its Value text on && and || into one ValueInfo per condition, keyed by field name. It
 * rebuilds that dictionary whenever PropertyChanged fires, carrying over values and check states
 * already entered. ConvertToObj and UpdateValueParmas move those values into and out of an
 * instance of TypeMetaType, using JSON for object-typed properties, and ConvertToFilter
 * reassembles the selected conditions with values read from such an instance.
 * CustomPropertyExtensions stores plain and drop-down metadata entries in a PropertyBag under
 * their key.
 */
using AutoMapper;
using DevExpress.Xpf.PropertyGrid;
using MahApps.Metro.IconPacks;
using ZALRIZA.AppBase.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using AlriVik.Frame.Common;
using System.Runtime.Serialization;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using Newtonsoft.Json;
namespace Module.ReportXlsx.Common
{
    /// <summary>
    /// 报表参数集
    /// </summary>
    [DataContract]
    [KnownType(typeof(PropertyValueFormat))]
    public class PropertyValueFormat : PropertyValue
    {
        /// <summary>
        /// Conditions parsed from Value by the latest InitValueParmas, in template order; null
        /// until that runs with a non-null Value, which ConvertToFilter treats as no conditions.
        /// </summary>
        private List<ValueInfo> _Express;

        /// <summary>
        /// 参数表达式属性
        /// </summary>
        [DataMember]
        public Dictionary<string, ValueInfo> ValueParmas { get; set; }

        public PropertyValueFormat(object value) : base(value)
        {
            // Any property change, including a new Value, re-parses the template so the parameter
            // dictionary follows the text.
            PropertyChanged += (s, e) =>
            {
                InitValueParmas();
            };
        }

        /// <summary>
        /// With parameters, Value is used as a composite format string filled positionally with
        /// each parameter's Value, and the resulting string is cast to T, so T must then be string
        /// or a type a string can be cast to; with no parameters the raw Value is cast directly.
        /// </summary>
        public override T GetValue<T>()
        {
            if (ValueParmas == null || ValueParmas.Count==0)
            {
                return (T)Value;
            }
            else
            {
                var f = Value.ToString();
                var param = ValueParmas.Select(m => (object)m.Value.Value).ToArray();
                var r=string.Format(f, param);
                return (T)(object)r;
            }    
        }

        /// <summary>
        /// A null Value leaves the existing dictionary untouched; otherwise every entry is replaced
        /// by a freshly parsed one.
        /// </summary>
        public void InitValueParmas()
        {
            ValueParmas = ValueParmas ?? new Dictionary<string, ValueInfo>();

            if (Value == null)
            { 
                return ;
            }
            // Materialized before the Clear below because _sp_fieldValues reads the old entries
            // lazily to carry values and check states forward.
            this._Express = _sp_fieldValues(Value.ToString())?.ToList() ?? Enumerable.Empty<ValueInfo>().ToList();

            var temps = (from f in _Express
                         join v in ValueParmas
                         on f.Key equals v.Key into temp
                         from tmp in temp.DefaultIfEmpty()
                         select new { f.Key, tmp.Value, f }).ToList();

            // Clearing first removes entries whose field no longer appears in the template.
            ValueParmas.Clear();
            foreach (var item in temps)
            {
                // Indexer assignment, so a field named in two conditions keeps the later one.
                ValueParmas[item.Key] = item.f;
            }
        }



        /// <summary>
        /// Yields one ValueInfo per condition, reading ValueParmas at enumeration time. Example:
        /// for "Age&gt;{0} &amp;&amp; Name=x" the connectors are "" and "&amp;&amp;"; the first
        /// condition gets key Age, operator "&gt;", placeholder flag true and the value stored
        /// earlier under Age, and the second gets key Name, operator "=" and the literal value x.
        /// </summary>
        public IEnumerable<ValueInfo> _sp_fieldValues(string s)
        {


            var opers = Regex.Matches(s, @"\&+|\|+").Cast<Match>().Select(m => m.Value).ToArray();

            // lets[i] is the connector written before condition i; a template not starting with &
            // or | gets an empty connector in front so the indexes line up with msp.
            var lets = s.Trim().FirstOrDefault() == '&' || s.Trim().FirstOrDefault() == '|'
                ? opers
                : new[] { "" }.Concat(opers).ToArray();

            var msp = MasterSplitTrim(s).ToArray();

            for (int i = 0; i < msp.Length; i++)
            {
                var item = msp[i];
                // Runs of word characters: the first is taken as the field name and, in a
                // condition without a placeholder, the last as its literal value.
                var ma = Regex.Matches(item, @"[\w\u4e00-\u9fa5]+").Cast<Match>().Select(m => m.Value);
                // True when the condition holds one word character in braces, such as {0}; such
                // conditions take their value from the stored parameter instead of the text.
                var isf = Regex.Matches(item, @"\{\w\}+").Cast<Match>().Select(m => m.Value).FirstOrDefault() != null;
                // What remains after removing names, values, braces and, without a placeholder,
                // double quotes is the operator text, e.g. ">=".
                var key = isf? Regex.Replace(item, @"[\w\u4e00-\u9fa5]+|[{\w}]", "") : Regex.Replace(item, @"[\w\u4e00-\u9fa5]+", "").Replace("{", "").Replace("}", "").Replace("\"", "");

                var vauled =ValueParmas.ContainsKey(ma.FirstOrDefault())? ValueParmas[ma.FirstOrDefault()]:null;
                // The UserOptionAttribute on the same-named property of TypeMetaType later decides
                // IsOption and Mapping.
                var att = this.TypeMetaType.GetProperty(ma.FirstOrDefault())?.GetCustomAttribute<UserOptionAttribute>();

                var val = isf? vauled?.Value :ma.LastOrDefault();

                // New fields start checked and collapsed; fields already present keep their flags.
                ValueInfo info = new ValueInfo(ma.FirstOrDefault(), item, lets[i], key, val, isf, att) { IsChecked = vauled?.IsChecked ?? true, IsCollapsed = vauled?.IsCollapsed ?? true };

                yield return info;
            }
        }


        /// <summary>
        /// Returns null for an unknown name rather than throwing.
        /// </summary>
        public ValueInfo ValueParma(string pname)
        {
            if (ValueParmas.ContainsKey(pname))
            {
                return ValueParmas[pname];
            }
            return null;
        }

        /// <summary>
        /// Without &amp;&amp; or || the whole filter comes back as a single untrimmed item.
        /// </summary>
        public static IEnumerable<string> MasterSplitTrim(string filter)
        {
            if (filter.Contains("||") || filter.Contains("&&"))
            {
                return filter.SplitTrim(new[] { "&&", "||" }).ToArray();
            }
            else
            {
                return new[] { filter };
            }

        }


        /// <summary>
        /// Builds a new instance on every read, so edits to the returned object do not reach
        /// ValueParmas; UpdateValueParmas writes them back.
        /// </summary>
        public object GetOptionModel 
        { get { 
                return ConvertToObj();
            }
        }
        /// <summary>
        /// Needs TypeMetaType to have a public parameterless constructor. Properties whose type
        /// code is Object, which includes classes and nullable types, are read from JSON, the rest
        /// through UniversalValueConverter; keys without a matching property are skipped.
        /// </summary>
        public object  ConvertToObj()
        {
            var ty = this.TypeMetaType;

            var retobj=Activator.CreateInstance(ty);

            foreach (var item in ValueParmas)
            {
                var pro=ty.GetProperty(item.Key);
                if (pro!=null)
                {
                    var val = (object)null;
                    if (!string.IsNullOrEmpty(item.Value.Value))
                    {
                        try
                        {
                            if (Type.GetTypeCode(pro.PropertyType)==TypeCode.Object)
                            {
                                val = Newtonsoft.Json.JsonConvert.DeserializeObject(item.Value.Value, pro.PropertyType);
                            }
                            else
                            {
                                val = UniversalValueConverter.Convert(item.Value.Value, pro.PropertyType, null);
                                pro.SetValue(retobj, val);
                            }

                        }
                        catch (Exception)
                        {

                        }
                    }



                    // Runs for every matched key, so an empty value or a failed conversion assigns
                    // null to the property.
                    pro.SetValue(retobj, val);
                }
            }

            return retobj ;
        }
        /// <summary>
        /// Round-trips the current parameters through a fresh option model and applies the default
        /// condition selection.
        /// </summary>
        public string GetFilter
        {
            get
            {
                return ConvertToFilter(this.GetOptionModel);
            }
        }


        public string ConvertToFilter(object value)
        {
            // Default selection: only checked conditions whose property is not marked as an
            // option.
            return ConvertToFilter(value, m => (!m.IsOption && m.IsChecked));
        }

        /// <summary>
        /// Keeps the parsed conditions that pass predicate (all when it is null) and have a
        /// parameter entry, then fills their placeholders from the same-named properties of value,
        /// or with empty text when value is null. Example: for
        /// "A&gt;{0}&amp;&amp;B&lt;{1}&amp;&amp;C={2}" with B unchecked and value A=5, C=x, the
        /// template becomes "A&gt;{0}&amp;&amp;C={1}" and the result "A&gt;5&amp;&amp;C=x".
        /// </summary>
        public  string ConvertToFilter(object value, Func<ValueInfo, bool> predicate = null)
        {
            var model = this.TypeMetaType;

            var _evals = (from f in _Express ?? Enumerable.Empty<ValueInfo>()
                          where predicate?.Invoke(f)??true
                          join v in ValueParmas
                          on f.Key equals v.Key
                          select new { f, v }).ToList();


            var fstr = "";
            for (int i = 0; i < _evals.Count; i++)
            {
                var item = _evals[i];

                // The first kept condition drops its connector, so the result never starts with &&
                // or || even when earlier conditions were filtered out.
                var ol = string.IsNullOrEmpty(fstr) ? "" : item.f.LeftValue;
                var nor = item.f.RightValue;

                // Renumbers placeholders to the condition's position among the kept ones, matching
                // the argument array built below; several placeholders in one condition all get
                // that same index.
                nor = Regex.Replace(item.f.RightValue, @"\{\d+\}", "{" + i + "}");
                fstr += $@"{ol}{nor}";
            }


            var attrs = _evals.Select(item =>
              {
                  var prop = model.GetProperty(item.f.Key);
                  return new { k = item.f.Key, v = value == null ? null : prop?.GetValue(value)?.ToString() };
              }).ToArray();


            fstr = string.Format(fstr, attrs.Select(m => m.v).ToArray());


            // A mapped field has its key replaced by the mapping text everywhere in the finished
            // string, not only at its own condition.
            foreach (var item in _evals)
            {
                if (item.f.HasMapping)
                {
                    fstr = fstr.Replace(item.f.Key, item.f.Mapping);
                }
            }


            return fstr;

        }


        /// <summary>
        /// Inverse of ConvertToObj: reads each parameter's same-named property from value and
        /// stores it as text, JSON for Object-type-code properties and ToString otherwise; keys
        /// without a property get null.
        /// </summary>
        public void UpdateValueParmas(object value)
        {
            var model = this.TypeMetaType;
            var attrs = ValueParmas.Select(item => {
                var prop = model.GetProperty(item.Key);
                return new { k = item.Key, v = prop != null ? (Type.GetTypeCode(prop.PropertyType) == TypeCode.Object) ? JsonConvert.SerializeObject (prop?.GetValue(value)) : prop?.GetValue(value)?.ToString() : null };
            }).ToArray();

            foreach (var item in attrs)
            {
                this.ValueParmas[item.k].Value = item.v;
            }

        }

        /// <summary>
        /// One parsed condition: Key is the field name, RightValue the whole condition text,
        /// LeftValue the connector before it, Operater the leftover operator symbols and Value the
        /// current value. Only Key, Value, IsChecked and IsCollapsed are data members; the others
        /// are filled only by parsing.
        /// </summary>
        [DebuggerDisplay("{Value}-{IsChecked}")]
        [DataContract]
        public class ValueInfo
        {


            public ValueInfo()
            { }

            public ValueInfo(string k, string r, string l, string o, string v, bool user, UserOptionAttribute uo)
            {
                Key = k;
                RightValue = r;
                LeftValue = l;
                Operater = o;
                Value = v;
                IsEndUser = user;
                OptionAttribute = uo;
            }

            public UserOptionAttribute OptionAttribute { get; private set; }

            public string LeftValue { get; private set; }
            public string RightValue { get; private set; }

            [DataMember]
            public string Key { get; private set; }
            public string Operater { get; private set; }
            public string OperaterDestra { get { return getOperater(); } }

            [DataMember]
            public string Value { get; set; }
            /// <summary>
            /// True when the condition had a placeholder, so its value comes from the stored
            /// parameter rather than from the template text.
            /// </summary>
            public bool IsEndUser { get; private set; }

            public bool IsOption { get => OptionAttribute?.IsOption ?? false; }

            public bool HasMapping { get => !string.IsNullOrEmpty(OptionAttribute?.Mapping); }

            public string Mapping { get => OptionAttribute?.Mapping; }

            [DataMember]
            public bool IsChecked { get; internal set; }
            [DataMember]
            public bool IsCollapsed { get; internal set; }

            /// <summary>
            /// Spells the operator in words, one per !, =, &gt; or &lt; with other characters
            /// ignored and repeats removed: "&gt;=" gives 大于等于 (greater than, equals) and "==" only
            /// 等于.
            /// </summary>
            private string getOperater()
            {
                var op = Operater?.Trim().Replace(" ", "") ?? "";
                var arr = new List<string>();
                foreach (var item in op)
                {
                    switch (item)
                    {
                        case '!':
                            arr.Add("不");
                            break;
                        case '=':
                            arr.Add("等于");
                            break;
                        case '>':
                            arr.Add("大于");
                            break;
                        case '<':
                            arr.Add("小于");
                            break;
                    }
                }

                return string.Join("", arr.Distinct());
            }

        }



    }

    public static class CustomPropertyExtensions
    {


        /// <summary>
        /// Same as AddObjeProperty with no instance.
        /// </summary>
        public static PropertyMetaBase AddVirtualProperty(this PropertyBag propBag,
                 string pKey,
                 PropertyValue pValue,
                 PropertFlag flag = PropertFlag.None,
                 string category = null,
                 string displayName = null,
                 string description = null,
                 bool readOnly = false,
                 bool isBrowsable = true)
        {
            return AddObjeProperty(propBag, pKey, null, pValue, flag, category, displayName, description, readOnly, isBrowsable);
        }



        /// <summary>
        /// Builds a drop-down entry over sourceObj and stores it tagged with FilterDicConverter;
        /// returns the bag for chaining, whereas the other Add methods return the entry.
        /// </summary>
        public static PropertyBag AddMetaDrowDownProperty(this PropertyBag propBag,
                 string pKey,
                 PropertyValue pValue,
                 object sourceObj,
                 string itemPropertyName = null,
                 string valueMember = null,
                 string displayMember = null,
                 object flag = null,
                 string category = null,
                 string displayName = null,
                 string description = null,
                 bool readOnly = false,
                 bool isBrowsable = true)
        {
            var dr = new PropertyMetaDrowDown()
            {
                Name = pKey,
                Category = category,
                DisplayName = displayName,
                Description = description,
                IsBrowsable = isBrowsable,
                ReadOnly = readOnly,
                Value = pValue,
                RefSourceObj = sourceObj,
                ItemPropertyName = itemPropertyName,
                ValueMember = valueMember,
                DisplayMember = displayMember,
            };
            propBag.AddObjeProperty(dr.Name, dr).UseAttribute(typeof(FilterDicConverter));
            return propBag;
        }

        /// <summary>
        /// A null category falls back to 未分组 (ungrouped), and a null readOnly or isBrowsable to
        /// false and true. Assigning by key replaces any entry already stored under pKey before
        /// UpdateBrowsableProperty is called for it.
        /// </summary>
        public static PropertyMetaBase AddObjeProperty(this PropertyBag propBag,
                 string pKey,
                 EReport instance,
                 PropertyValue pValue, 
                PropertFlag flag = PropertFlag.None, 
                 string category = null,
                 string displayName = null,
                 string description = null,
                 bool? readOnly = false,
                 bool? isBrowsable = true)
        {
            var pm = new PropertyMeta()
            {
                Category = category ?? "未分组",
                Description = description,
                DisplayName = displayName,
                IsBrowsable = isBrowsable ?? true,
                ReadOnly = readOnly ?? false,
                Name = pKey,
                Value = pValue,
                Flag = flag,
            };
            propBag[pKey] = pm;
            propBag.UpdateBrowsableProperty(pKey);
            return pm;
        }

        public static PropertyMetaBase AddObjeProperty(this PropertyBag propBag, string pKey, PropertyMetaBase pm)
        {
            propBag[pKey] = pm;
            propBag.UpdateBrowsableProperty(pKey);
            return pm;
        }

        /// <summary>
        /// Replaces rather than appends to the entry's attribute list, and stores full type names
        /// instead of Type objects.
        /// </summary>
        public static PropertyMetaBase UseAttribute(this PropertyMetaBase cp, params Type[] attribute)
        {
            cp.AttributeMeta = attribute.Select(m => m.FullName).ToList();

            return cp;
        }



    }


}
