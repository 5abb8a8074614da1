using Borland.Delphi;

namespace FieldNotesModelManagerSettingsUnit
{
    /// <summary>The field notes' settings: the handler that prints a note's header on its reports (the settings component sets it).</summary>
    public partial class TFieldNotesModelManagerSettings
    {
        public FieldNotesTypes.TPrintFieldNoteHeader OnPrintFieldNoteHeader;

        public partial class TFieldNotesModelManagerSettingsClass
        {
            public static TFieldNotesModelManagerSettingsClass Instance;
        }
    }
}
