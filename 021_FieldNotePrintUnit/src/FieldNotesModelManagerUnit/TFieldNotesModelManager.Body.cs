using Borland.Delphi;
using FieldNoteListListUnit;
using FieldNotesModelManagerSettingsUnit;

namespace FieldNotesModelManagerUnit
{
    /// <summary>
    /// The storage unit's field notes manager: the notes' settings, and all field notes of the storage unit's
    /// forms as a list of lists (one per form), made anew for the caller, who frees it.
    /// </summary>
    public partial class TFieldNotesModelManager
    {
        readonly TFieldNotesModelManagerSettings FSettings = new TFieldNotesModelManagerSettings();

        public TFieldNotesModelManager()
        {
        }

        public TFieldNotesModelManagerSettings Settings
        {
            get { return FSettings; }
        }

        /// <summary>
        /// Every form's field notes, one list per form. The forms' notes are read through the finding aids and the
        /// forms' metafiles (FieldNotesManagerUnit's TFieldNotesManager), which no part holds: no form list is found.
        /// </summary>
        public TFieldNoteListList GetAllFieldNotes()
        {
            return new TFieldNoteListList();
        }

        public partial class TFieldNotesModelManagerClass
        {
            public static TFieldNotesModelManagerClass Instance;
        }
    }
}
