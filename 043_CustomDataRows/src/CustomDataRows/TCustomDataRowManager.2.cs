/*
 * Declares an abstract row manager built on TRowManager, nesting an event observer type whose body
 * is empty.
 */
using RowUnit;
using Borland.Delphi;
using Borland.Delphi.System;
using CBInterface;
using GridUnit;
using TransUnit;
using Variants;
using MyAccountsUnit;
using MyDataModule;
using VarConversion;
using System.Windows.Forms;
using Borland.Delphi.Types;

namespace CustomDataRows
{
    public abstract class TCustomDataRowManager : TRowManager
    {
        /// <summary>
        /// Adds nothing to TEventObserver, so it behaves exactly like its base; internal limits its
        /// use to this assembly.
        /// </summary>
        internal class TCDREventObserver : EventObserverUnit.TEventObserver
        {
        }
    }
}
