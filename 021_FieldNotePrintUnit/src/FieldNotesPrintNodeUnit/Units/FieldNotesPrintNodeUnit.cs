/*
 * Builds a print tree for all field notes of a storage unit: a main node at the top and one child
 * node per note, each given the header callback from the field-notes manager's settings. Notes
 * come from every list the manager returns, plus an optional extra list. The list of lists is
 * freed before the root is returned.
 */
#region Resources
using Borland.Delphi;
using Borland.Vcl;
#endregion

using PrintTreeUnit;
using PelviZo;
using FieldNoteListListUnit;
using FieldNoteListUnit;
using FieldNoteUnit;
using FieldNotesPrintOptionsDlgUnit;
using FieldNotePrintUnit;
using FieldNoteShowOptionsUnit;
using FieldNotesStrings;
using DataProviderUnit;
using FieldNotesModelManagerUnit;

namespace FieldNotesPrintNodeUnit.Units
{
    public sealed class FieldNotesPrintNodeUnit
    {
        public static TPrintNode GetFieldNotesPrintTreeNode(TMEPStorageUnit aStorageUnit, TFieldNoteList ExtraFieldNotes = null)
        {
            TFieldNoteList aFieldNoteList = null;
            int i = 0;
            TFieldNotePrintNode aFieldNotePrintNode;
            int j = 0;
            TPrintNode result = default(TPrintNode);
            // The manager comes from InsertModelManager with the field-notes class reference, and
            // the cast assumes the returned object is a TFieldNotesModelManager.
            TFieldNotesModelManager aFieldNotesModelManager = ((TFieldNotesModelManager)(aStorageUnit.InsertModelManager(TFieldNotesModelManager.TFieldNotesModelManagerClass.Instance)));
            TFieldNoteMainPrintNode aPrintNode;
            TFieldNoteListList aFieldNoteListList = aFieldNotesModelManager.GetAllFieldNotes();
            // When an extra list is given, it is appended after the manager's lists, so its notes
            // come last in the tree.
            if (!(ExtraFieldNotes == null)) {
                aFieldNoteListList.Add(ExtraFieldNotes, true);
            }
            // With no lists at all, the root is still created, but it has no children and a null
            // header callback.
            if ((aFieldNoteListList.Count > 0)) {
                aPrintNode = new TFieldNoteMainPrintNode(aStorageUnit, (Borland.Delphi.Units.System.LoadResString(typeof(FieldNotesStrings.Units.FieldNotesStrings), "FieldNotesStrings:PrntAllFieldNotesStr")), true, 0, aFieldNotesModelManager.Settings.OnPrintFieldNoteHeader);
                // The do-while pairs act as inclusive for loops. For a list of 3 notes, _stop2 is
                // 2, j takes the values 0, 1 and 2, and the loop ends when j reaches 3.
                int _stop1 = (aFieldNoteListList.Count - 1);
                i = 0;
                if ((i <= _stop1)) {
                    do {
                        aFieldNoteList = aFieldNoteListList[i];
                        if ((aFieldNoteList.Count > 0)) {
                            int _stop2 = (aFieldNoteList.Count - 1);
                            j = 0;
                            if ((j <= _stop2)) {
                                do {
                                    // Child titles join the note's geographic title and title; for
                                    // example, "Ridge" and "Outcrop" give "Ridge : Outcrop".
                                    aFieldNotePrintNode = new TFieldNotePrintNode(aStorageUnit, ((aFieldNoteList[j].GeographicTitle + " : ") 
                                                    + aFieldNoteList[j].Title), false, aFieldNotesModelManager.Settings.OnPrintFieldNoteHeader);
                                    // The node is given the result of Clone() on the note, not the
                                    // note object held by the list.
                                    aFieldNotePrintNode.FieldNote = aFieldNoteList[j].Clone();
                                    aPrintNode.Add(aFieldNotePrintNode);
                                    j++;
                                } while ((j != (_stop2 + 1)));
                            }
                        }
                        i++;
                    } while ((i != (_stop1 + 1)));
                }
            }
            else {
                aPrintNode = new TFieldNoteMainPrintNode(aStorageUnit, (Borland.Delphi.Units.System.LoadResString(typeof(FieldNotesStrings.Units.FieldNotesStrings), "FieldNotesStrings:PrntAllFieldNotesStr")), true, 0, null);
            }
            // The list of lists is freed only after the loops have read every note from it. The
            // returned tree holds only the Clone() results.
            aFieldNoteListList.Free();
            result = aPrintNode;
            return result;
        }
        public static void Initialize()
        {
        }
    }
}
