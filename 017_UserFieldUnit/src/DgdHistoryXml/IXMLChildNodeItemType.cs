/*
 * Extends IXMLNode with read-write string Id and Version properties, hides both from property
 * browsers, and fixes the interface GUID.
 */
namespace DgdHistoryXml {
    using System;
    using System.ComponentModel;
    using Borland.Vcl;

    [Borland.Delphi.TUnitNameAttribute("DgdHistoryXml")]
    [System.Runtime.InteropServices.Guid("5949C8EB-F60A-4905-AFF4-41ABC030CB5A")]
    public interface IXMLChildNodeItemType : Borland.Vcl.IXMLNode {
        [Browsable(false)]
        string Id {
            get;
            set;
        }
        [Browsable(false)]
        string Version {
            get;
            set;
        }
    }
}
