/*
 * Describes typed views over an XML template. The root has an AppVersion string and a list of
 * forms, each form has a Form string and a list of fields, and each field has a string Value and a
 * boolean Nothing. Both lists are node collections with index access, Add and Insert(Index).
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;

namespace DelfTemplateXmlUnit
{
    [TUnitName("DelfTemplateXmlUnit")]
    [Guid("A61797C8-EC85-450A-8FEC-E1024686CE54")]
    public interface IXMLDelfTemplateFieldListType : IXMLNodeCollection, IXMLNode
    {
        /// <summary>
        /// IndexerName gives this indexer the CLR name Fields, which other .NET languages use
        /// instead of Item.
        /// </summary>
        [Browsable(false)]
        [IndexerName("Fields")]
        IXMLDelfTemplateFieldType this[int Index] { get; }
        IXMLDelfTemplateFieldType Add();
        IXMLDelfTemplateFieldType Insert([In] int Index);
    }

    [Guid("3B8CB7CC-DC2B-4303-BFAC-760A9A394700")]
    [TUnitName("DelfTemplateXmlUnit")]
    public interface IXMLDelfTemplateFieldType : IXMLNode
    {
        /// <summary>
        /// Browsable(false) on these properties keeps them out of design-time property grids.
        /// </summary>
        [Browsable(false)]
        string Value { get; set; }
        [Browsable(false)]
        bool Nothing { get; set; }
    }

    [Guid("7FE5E971-C20F-4D03-8FE8-747BF0084791")]
    [TUnitName("DelfTemplateXmlUnit")]
    public interface IXMLDelfTemplateFormListType : IXMLNodeCollection, IXMLNode
    {
        [Browsable(false)]
        [IndexerName("Forms")]
        IXMLDelfTemplateFormType this[int Index] { get; }
        IXMLDelfTemplateFormType Add();
        IXMLDelfTemplateFormType Insert([In] int Index);
    }

    [TUnitName("DelfTemplateXmlUnit")]
    [Guid("5BA90F08-ACBA-4027-AD4D-4769ED877E4C")]
    public interface IXMLDelfTemplateFormType : IXMLNode
    {
        [Browsable(false)]
        IXMLDelfTemplateFieldListType FieldList { get; }
        [Browsable(false)]
        string Form { get; set; }
    }

    [TUnitName("DelfTemplateXmlUnit")]
    [Guid("6618E871-E476-441B-BEDD-8537C84BD1DC")]
    public interface IXMLDelfTemplateType : IXMLNode
    {
        [Browsable(false)]
        IXMLDelfTemplateFormListType FormList { get; }
        [Browsable(false)]
        string AppVersion { get; set; }
    }
}
