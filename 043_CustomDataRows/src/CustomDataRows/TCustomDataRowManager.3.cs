/*
 * Nests inside the abstract row manager an internal observer type that declares no members, so it
 * takes all its behavior from TEventObserver.
 */
using System.Windows.Forms;

using FormTemplateManagementUnit;
using AccountUnit;
using RowUnit;
using AccountPageTabUnit;
using KeyValueHashUnit;
using BorrowerLoanUnit;
using Borland.Delphi;
using Borland.Vcl;
using DAccountAssetMatchUnit;
using AccountTypeManagerAssembly;
using AccountManagerAssembly;
using EntityAddressTypeUnit;
using AddressUnit;
using AccountRowManagerAssembly;
using LoanAccountsAssembly;
using EventObserverUnit;
using Formatter;

namespace CustomDataRows {
	/// <summary>
	/// The TUnitName attribute tags the class with the unit name CustomDataRows.
	/// </summary>
	[TUnitName("CustomDataRows")]
	public abstract class TCustomDataRowManager: TRowManager
	{
        #region TCDREventObserver
        /// <summary>
        /// Although nested in a public class, the observer is internal, so only code in the same
        /// assembly can use it.
        /// </summary>
        internal class TCDREventObserver : TEventObserver {
        }

        #endregion TCDREventObserver
    }
}
