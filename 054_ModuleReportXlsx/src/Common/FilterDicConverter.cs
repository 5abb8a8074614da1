/*
 * Supplies drop-down choices for property-grid entries. For a bag-backed property with drop-down
 * metadata, GetStandardValues builds the list in one of three ways: from a property of a
 * referenced object, from an enum, or by following a dotted path from the EReportUnity singleton.
 * It stores the list on the metadata and returns it, and any exception falls back to the base
 * converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ZALRIZA.AppBase.Component.Excel;
using AlriVik.Infrastucture.Common;

namespace Module.ReportXlsx.Common
{
    public class FilterDicConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return base.ConvertFrom(context, culture, value);
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Anything other than a bag descriptor carrying drop-down metadata gets the base
            // result.
            if (context.PropertyDescriptor is PropertyBag.BagMetaPropertyDescriptor bagp)
                if (bagp.PropMeta is PropertyMetaDrowDown dp)
                    try
                    {
                        object o = null;
                        if (dp.RefSourceObj != null)
                        {
                            o = dp.RefSourceObj;
                            // A missing property yields null through ?. instead of throwing.
                            o = o.GetType().GetProperty(dp.ItemPropertyName)?.GetValue(o);
                        }
                        else
                        {
                            // The name is tried first with Type.GetType, then in the assembly that
                            // defines ReportTypeEnum. An empty or unknown name leaves type null,
                            // and since Type patterns never match null, no case runs and o stays
                            // null.
                            Type type = !string.IsNullOrEmpty(dp.SourceObjName) ? Type.GetType(dp.SourceObjName) ?? Assembly.GetAssembly(typeof(ReportTypeEnum)).GetType(dp.SourceObjName) : null;
                            switch (type)
                            {
                                case Type _ when type != null && type.IsEnum:
                                    {
                                        o = EnumUtil.EnumToEnumCodeName(type).Cast<object>().ToList();
                                    }
                                    break;
                                case Type _ when dp.SourceObjName == typeof(EReportUnity).FullName:
                                    {
                                        o = EReportUnity.Instance;
                                        // Each dot-separated segment is read from the previous
                                        // value, e.g. "SourceManager.X" reads
                                        // Instance.SourceManager, then its X. A missing segment
                                        // throws into the catch.
                                        dp.ItemPropertyName.Split('.').ToList().ForEach(m =>
                                        {
                                            o = o.GetType().GetProperty(m).GetValue(o);
                                        });
                                    }
                                    break;
                            }
                        }

                        // A value that is not an ICollection fails this cast before the
                        // assignment, so ItemSource keeps its previous value.
                        dp.ItemSource = (System.Collections.ICollection)o;
                        return new StandardValuesCollection((System.Collections.ICollection)o);
                    }
                    catch
                    {
                        return base.GetStandardValues(context);
                    }

            return base.GetStandardValues(context);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Bag-backed properties report that no source type can be converted from.
            if (context.PropertyDescriptor is PropertyBag.BagMetaPropertyDescriptor)
            {
                return false;
            }

            return base.CanConvertFrom(context, sourceType);
        }
    }
}
