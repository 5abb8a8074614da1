using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using FileArchiveInterface;
using PageLayerUnit;

namespace PageLayerFactoryInterface
{
    /// <summary>
    /// Makes the page layers of one kind (class): a new one, one read from a form layout's XML (its "type" element names
    /// the class), and writes one back; the layers read and write their content through the factory's archives.
    /// </summary>
    [TUnitName("PageLayerFactoryInterface")]
    public interface IPageLayerFactory
    {
        object GetAsObject();

        /// <summary>A new layer of the class; nil when the factory does not make that class.</summary>
        TPageLayer CreateLayer(object ReportGeneratorManager, [In] TClass LayerType);

        /// <summary>The layer the element describes, with its content; nil when the element is of a class the factory does not make.</summary>
        TPageLayer LoadLayer(object ReportGeneratorManager, [In] string FormId, [In] IXMLNode RootElement);

        void SaveLayer(IXMLNode ParentElement, [In] TPageLayer Layer);

        bool HandlesLayer([In] TClass LayerType);

        IFileArchive InputArchive { get; set; }

        IFileArchive OutputArchive { get; set; }
    }
}
