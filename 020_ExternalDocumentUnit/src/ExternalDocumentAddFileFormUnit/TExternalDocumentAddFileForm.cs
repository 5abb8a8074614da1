#pragma warning disable 0108
#pragma warning disable 1591

namespace ExternalDocumentAddFileFormUnit
{
    using Borland.Delphi;
    using Borland.Vcl;
    using IDelphiFormServiceUnit;
    using ExternalDocumentUnit;

    public partial class TExternalDocumentAddFileForm : Borland.Vcl.TForm
    {
    }
}
