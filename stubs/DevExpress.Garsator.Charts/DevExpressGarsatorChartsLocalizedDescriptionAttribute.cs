// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.DevExpressGarsatorChartsLocalizedDescriptionAttribute.
using System;
using System.ComponentModel;
namespace DevExpress.Garsator.Charts {
    [AttributeUsage(AttributeTargets.All)]
    public class DevExpressGarsatorChartsLocalizedDescriptionAttribute : DescriptionAttribute {
        public DevExpressGarsatorChartsLocalizedDescriptionAttribute(string name) : base(name) {
        }
    }
}
