/*
 * Describes typed views over an XML tree of default field values: a root with a required field
 * list and an optional list, where each optional entry has a Kind string and its own nested list
 * of the same field-list type. Both list types are node collections with index access, Add and
 * Insert(Index), and the field-list type can also exchange entries with a
 * TDelfDefaultFieldValueList.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using DelfDefaultFieldValueUnit;

namespace DelfDefaultFieldsXmlUnit
{
    [Guid("7BBAD986-5AB0-4FA1-AAD0-311F910822F0")]
    [TUnitName("DelfDefaultFieldsXmlUnit")]
    public interface IXMLDefaultFieldType : IXMLNode
    {
        /// <summary>
        /// Address is an untyped IXMLNode, so callers reach its content only through the generic
        /// node members.
        /// </summary>
        [Browsable(false)]
        IXMLNode Address { get; }
        [Browsable(false)]
        string Value { get; [param: In] set; }
    }

    [Guid("3D26AE64-C35E-4ABA-8886-B98FEDFE53B8")]
    [TUnitName("DelfDefaultFieldsXmlUnit")]
    public interface IXMLDefaultFields : IXMLNode
    {
        [Browsable(false)]
        IXMLDefaultFieldsListType DefaultFieldsList { get; }
        [Browsable(false)]
        IXMLOptionalDefaultFieldsListType OptionalDefaultFieldsList { get; }
    }

    [TUnitName("DelfDefaultFieldsXmlUnit")]
    [Guid("E153E862-23CD-4B15-BDD2-5CBAE4702AEE")]
    public interface IXMLDefaultFieldsListType : IXMLNodeCollection, IXMLNode
    {
        /// <summary>
        /// IndexerName sets the indexer's CLR name to DefaultField, and other .NET languages see
        /// that name instead of Item.
        /// </summary>
        [Browsable(false)]
        [IndexerName("DefaultField")]
        IXMLDefaultFieldType this[int Index] { get; }
        IXMLDefaultFieldType Add();
        IXMLDefaultFieldType Insert([In] int Index);
        void GetFldList(TDelfDefaultFieldValueList aList);
        void SetFldList(TDelfDefaultFieldValueList aList);
    }

    [TUnitName("DelfDefaultFieldsXmlUnit")]
    [Guid("6716800B-77A7-4B5C-99B7-D49880C6C00C")]
    public interface IXMLOptionalDefaultFieldsListType : IXMLNodeCollection, IXMLNode
    {
        [Browsable(false)]
        [IndexerName("OptionalDefaultFields")]
        IXMLOptionalDefaultFieldsType this[int Index] { get; }
        IXMLOptionalDefaultFieldsType Add();
        IXMLOptionalDefaultFieldsType Insert([In] int Index);
    }

    [TUnitName("DelfDefaultFieldsXmlUnit")]
    [Guid("642726DA-CA6D-4495-AAB1-B59AF3591521")]
    public interface IXMLOptionalDefaultFieldsType : IXMLNode
    {
        [Browsable(false)]
        string Kind { get; [param: In] set; }
        /// <summary>
        /// Uses the same list type as DefaultFieldsList, so nested fields have the same GetFldList
        /// and SetFldList.
        /// </summary>
        [Browsable(false)]
        IXMLDefaultFieldsListType DefaultFieldList { get; }
    }
}
