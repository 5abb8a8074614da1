#pragma warning disable 0108
#pragma warning disable 1591

namespace WordHandlerUnit
{
    using Borland.Delphi;
    using ExternalDocumentInterfaceUnit;
    using Borland.Vcl;

    public partial class TWordHandler : Borland.Vcl.TDataModule, ExternalDocumentInterfaceUnit.ISpecialExtensionHandler
    {
    }
}
