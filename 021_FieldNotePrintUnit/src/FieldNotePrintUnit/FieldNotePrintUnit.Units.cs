/*
 * Holds the resource key for the field-notes report title. Its static constructor forces the class
 * constructors of the units it depends on to run, and then it calls its own Initialize hook.
 * TFieldNotesPrintCompact passes this same key string to LoadResourceString to get its report
 * title, so the two strings must stay identical.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi;
using AlreVia;
using RendableReportUnit;
using ReportTypesUnit;
using FormatListUnit;
using CyveviaFormattingUnit;
using ReportGeneratorManagerUnit;
using FieldNoteUnit;
using DataProviderInterfaceUnit;
using FieldNoteListUnit;
using FieldNotesTypes;
using PelviZo;
using FieldNotesStrings;

namespace FieldNotePrintUnit {
	namespace Units {

		public sealed class FieldNotePrintUnit {
			/// <summary>
			/// The constant's value is a lookup key, not the title text; the text that is shown
			/// comes from the resource loaded under this key.
			/// </summary>
			[TResourceKeyString]
			public const string rsFieldNotesReportTitle = "FieldNotePrintUnit:rsFieldNotesReportTitle";
			/// <summary>
			/// Runs the dependency class constructors in the listed order, so their static state
			/// exists before Initialize is called.
			/// </summary>
			static FieldNotePrintUnit() {
				RuntimeHelpers.RunClassConstructor(typeof(FieldNotePrintUnit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(AlreVia.Units.AlreVia).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(FieldNotesTypes.Units.FieldNotesTypes).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(FieldNoteUnit.Units.FieldNoteUnit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(FieldNoteListUnit.Units.FieldNoteListUnit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(DataProviderInterfaceUnit.Units.DataProviderInterfaceUnit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(PelviZo.Units.PelviZo).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(FieldNotesStrings.Units.FieldNotesStrings).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(ReportTypesUnit.Units.ReportTypesUnit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(FormatListUnit.Units.FormatListUnit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(CyveviaFormattingUnit.Units.CyveviaFormattingUnit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(RendableReportUnit.Units.RendableReportUnit).TypeHandle);
				FieldNotePrintUnit.Initialize();
			}
			/// <summary>
			/// The body is empty, so the static constructor's call does nothing beyond the explicit
			/// ordering above it.
			/// </summary>
			public static void Initialize() {
			}
			/// <summary>
			/// Private nested class whose fields name the three print report types in this
			/// namespace.
			/// </summary>
			private class TypeList {
				private TFieldNotesPrintBase TFieldNotesPrintBase;
				private TFieldNotesPrint TFieldNotesPrint;
				private TFieldNotesPrintCompact TFieldNotesPrintCompact;
			}
		}

	}
}
