// Stand-in for the DevExpress type DevExpress.Utils.Serializing.XtraSerializablePropertyAttribute (vendor library, not served).
using System;

namespace DevExpress.Utils.Serializing {
    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : Attribute {
        public XtraSerializablePropertyAttribute() : this(XtraSerializationVisibility.Visible, false) {
        }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, bool useCreateItem) {
            Visibility = visibility;
            UseCreateItem = useCreateItem;
        }
        public XtraSerializationVisibility Visibility { get; private set; }
        public bool UseCreateItem { get; private set; }
    }
}
