/*
 * Declares a typed list of child node items, with indexed read access, appending and inserting.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace DgdHistoryXml
{
  #region Interface Declarations

  [Guid("42B806E5-C634-40D1-AB1A-A185905FE28F")]
  [TUnitName("DgdHistoryXml")]
  public interface IXMLChildNodeListType : IXMLNodeCollection, IXMLNode
  {
    /// <summary>
    /// Exposed under the name Nodeitem and hidden from property browsers.
    /// </summary>
    [IndexerName("Nodeitem")]
    [Browsable(false)]
    IXMLChildNodeItemType this[int Index] { get; }

    IXMLChildNodeItemType Add();
    IXMLChildNodeItemType Insert([In] int Index);
  }

  #endregion
}
