/*
 * Declares a serializable row attribute class derived from TCustomRowAttribute and constructed
 * from a row attribute kind.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using AccountRowManagerTypes;
using RowAttributeUnit;
using RowAttributeFactoryUnit;

namespace SruRowAttributeUnit
{
    [Serializable()]
    public partial class TSruRowAttribute : TCustomRowAttribute
    {
        /// <summary>
        /// Hands aKind to the TCustomRowAttribute constructor, and the body adds no further setup.
        /// </summary>
        public TSruRowAttribute(TRowAttributeKind aKind, TSruRowAttributeKind aSruRowAttributeKind)
            : base(aKind)
        {}
    }
}
