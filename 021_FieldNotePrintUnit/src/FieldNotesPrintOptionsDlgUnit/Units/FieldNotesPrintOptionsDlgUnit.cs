/*
 * Holds an empty Initialize method and a private nested class whose two fields are typed as
 * TFieldNoteMainPrintSettings and TFieldnotesPrintOptionsForm.
 */
#region Resources
using Borland.Delphi;
using System.Security;
using Borland.Vcl;

using LabeledLine;
using HelpSystemUnit;
using CYVEVIASettingsUnit;
using IDelphiFormServiceUnit;
#endregion

namespace FieldNotesPrintOptionsDlgUnit.Units
{
    public sealed class FieldNotesPrintOptionsDlgUnit
    {
        public static void Initialize()
        {
        }
        private class UnitTypes
        {
            private TFieldNoteMainPrintSettings TFieldNoteMainPrintSettings;
            private TFieldnotesPrintOptionsForm TFieldnotesPrintOptionsForm;
        }
    }
}
