// Stand-in for the DevExpress type DevExpress.XtraPrinting.ImageExportMode (vendor library, not served).
namespace DevExpress.XtraPrinting {
    public enum ImageExportMode {
        SingleFile,
        SingleFilePageByPage,
        DifferentFiles
    }
}
