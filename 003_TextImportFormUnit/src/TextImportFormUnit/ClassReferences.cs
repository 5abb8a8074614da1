/*
 * Gives the two process classes class references that TProcesses.Add can take, and gives
 * ETextImportException a general class reference.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using ProgressDialog;

namespace TextImportFormUnit
{
    // The class references the unit hands to the progress dialog and to ETextImportException's class methods; each stands for the class it names.
    partial class TImportProcess
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new class MetaClass : TProcess.MetaClass
        {
            /// <summary>
            /// Hides the inherited Instance, so TImportProcess.MetaClass.Instance stands for
            /// TImportProcess rather than TProcess.
            /// </summary>
            public new static readonly MetaClass Instance = new MetaClass();

            /// <summary>
            /// Passes this type's handle to the base's protected constructor, so the inherited
            /// Create makes a TImportProcess through Activator; that needs a TImportProcess
            /// constructor taking TProcesses.
            /// </summary>
            public MetaClass() : base(typeof(TImportProcess).TypeHandle) { }
        }
    }

    partial class TBalanceFixProcess
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new class MetaClass : TProcess.MetaClass
        {
            public new static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TBalanceFixProcess).TypeHandle) { }
        }
    }

    public partial class ETextImportException
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(ETextImportException).TypeHandle) { }
        }
    }
}
