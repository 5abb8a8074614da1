/*
 * Holds a split row attribute: the kind of split, fixed when it is constructed, and the split's
 * own row attributes, kept in a list created empty with the object.
 */
using Borland.Delphi;
using AccountRowManagerTypes;

namespace SplitAccountRowAttributeUnit
{
    /// <summary>
    /// A row attribute that splits a row; an account split carries its own row attributes.
    /// </summary>
    [TUnitName("SplitAccountRowAttributeUnit")]
    public class TSplitAccountRowAttribute : RowAttributeUnit.TCustomRowAttribute
    {
        internal TSplitAccountRowAttributeKind FSplitKind;
        internal RowAttributeUnit.TRowAttributeList FRowAttributes = new RowAttributeUnit.TRowAttributeList();

        public TSplitAccountRowAttribute(TRowAttributeKind aKind, TSplitAccountRowAttributeKind aSplitKind) : base(aKind)
        {
            FSplitKind = aSplitKind;
        }

        public TSplitAccountRowAttributeKind SplitKind
        {
            get { return FSplitKind; }
        }

        /// <summary>
        /// Returns the same list object on each call, so attributes added through it stay with this
        /// split.
        /// </summary>
        public RowAttributeUnit.TRowAttributeList RowAttributes
        {
            get { return FRowAttributes; }
        }
    }
}
