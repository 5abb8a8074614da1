// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.DevExpressXpfChartsLocalizedDescriptionAttribute.
using System;
using System.ComponentModel;
namespace DevExpress.Xpf.Charts {
    [AttributeUsage(AttributeTargets.All)]
    public class DevExpressXpfChartsLocalizedDescriptionAttribute : DescriptionAttribute {
        public DevExpressXpfChartsLocalizedDescriptionAttribute(string name) : base(name) {
        }
    }
}
