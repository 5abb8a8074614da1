using System;
#pragma warning disable 0108
#pragma warning disable 1591

namespace ExcelHandlerUnit
{
    using Borland.Delphi;
    using Borland.Vcl;
    using ExternalDocumentInterfaceUnit;

    public partial class TExcelHandlerDataModule : Borland.Vcl.TDataModule
    {
    }

    public partial class TExcelHandler : ExternalDocumentInterfaceUnit.ISpecialExtensionHandler, System.IDisposable
    {
    }
}
