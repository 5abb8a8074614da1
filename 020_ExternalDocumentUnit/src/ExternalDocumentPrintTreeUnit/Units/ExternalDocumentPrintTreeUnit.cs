/*
 * Forces the static initialization of a fixed list of units in a set order, then calls an empty
 * routine; the class holds no logic of its own. Its nested static class keeps two type-named
 * fields as the unit's shared state. They start as null because nothing here assigns them.
 */
using System.Windows.Forms;
using D = Borland.Delphi;
using Borland.Vcl;

 /* UNIT: ExternalDocumentPrintTreeUnit */

namespace ExternalDocumentPrintTreeUnit.Units {
    public sealed class ExternalDocumentPrintTreeUnit {
        /// <summary>
        /// Runs once, on first use of the class. Each RunClassConstructor call below waits until
        /// that type's static constructor has finished, so the dependencies are ready in the listed
        /// order before cr is reached.
        /// </summary>
        static ExternalDocumentPrintTreeUnit() {
            // Names this class itself. Its own static constructor is already running on this
            // thread, so the runtime returns at once instead of running it a second time.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExternalDocumentPrintTreeUnit).TypeHandle);
            // A type that is already initialized is not initialized again, so units shared with
            // other classes start only once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(D.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintTreeUnit.Units.PrintTreeUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExternalDocumentUnit.Units.ExternalDocumentUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AlreVia.Units.AlreVia).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataProviderTypesUnit.Units.DataProviderTypesUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataProviderInterfaceUnit.Units.DataProviderInterfaceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataProviderUnit.Units.DataProviderUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemUtils.Units.CyveviaSystemUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReportTypesUnit.Units.ReportTypesUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ShellAPI).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RendableReportUnit.Units.RendableReportUnit).TypeHandle);
            // Called only after every unit above is initialized; its body is empty.
            cr();
        }

        static class UnitVariables
        {
            /// <summary>
            /// Static field typed and named after its class, shared by every user of this unit and
            /// null until something assigns it.
            /// </summary>
            public static TExternalDocPrintTree TExternalDocPrintTree;
            public static TDummyExternalPdfReport TDummyExternalPdfReport;
        }

        public static void cr() {
        }
    }
}
