/*
 * Declares constructors for an arc list and for an arc that is built from an XML node.
 */
using System;
using Borland.Vcl;
using XbrlPackageTypes;

namespace XbrlArcUnit
{
    public partial class TXbrlArcList : IDisposable
    {
        public TXbrlArcList(
            )
        {
        }
    }

    public partial class TXbrlArc : TXbrlBaseObject, IXbrlArc, IDisposable
    {
        public TXbrlArc(
            Borland.Vcl.IXMLNode aNode)
            : base()
        {
        }
    }
}
