/*
 * Holds one checklist row: its question caption, answer cell model and checked state.
 */
using MvModelUnit;

namespace WeltaTix.Controls.Fundamentaldata.DocumentationGuide.Checklist.Model
{
    public class YesNoChecklistItem
    {
        public TStrMd Model { get; set; }

        public string Caption { get; set; }

        public CheckedStateEnum CheckedState { get; set; }
    }
}
