/*
 * Declares presentation rows. TPresentationRow derives from TPresentationBaseRow, which derives
 * from TRow, and the row manager is passed down the chain.
 */
using Borland.Vcl;
using XbrlPackageTypes;
using RowUnit;

namespace XbrlPresentationTreeUnit
{
    public class TPresentationRow : TPresentationBaseRow
    {
        /// <summary>
        /// Only aRowManager is passed to the base constructor, which takes it as a
        /// TCustomRowManager.
        /// </summary>
        public TPresentationRow(
            TRowManager aRowManager,
            IXbrlSchema aSchema,
            IXbrlElement aElement,
            double aOrder,
            string aPreferredLabelRole,
            string aFullPath
            )
            : base(aRowManager)
        {

        }
    }

    public class TPresentationBaseRow : TRow
    {
        public TPresentationBaseRow(
            TCustomRowManager aRowManager
            )
            : base(aRowManager)
        {

        }
    }
}
