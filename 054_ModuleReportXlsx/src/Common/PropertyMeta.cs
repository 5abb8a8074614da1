/*
 * Concrete property meta whose GetValue returns default(T) when no value holder is set, and
 * otherwise delegates to that holder's typed GetValue.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using ZALRIZA.AppBase.Component;
using ZALRIZA.AppBase.Report;

namespace Module.ReportXlsx.Common
{
    [KnownType(typeof(PropertyMeta))]
    public class PropertyMeta : PropertyMetaBase
    {
        public override T GetValue<T>()
        {
            return Value == null ? default(T) : Value.GetValue<T>();
        }
    }
}
