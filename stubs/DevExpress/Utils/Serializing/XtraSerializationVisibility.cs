// Stand-in for the DevExpress type DevExpress.Utils.Serializing.XtraSerializationVisibility (vendor library, not served).
namespace DevExpress.Utils.Serializing {
    public enum XtraSerializationVisibility { Hidden, Visible, Content }
}
