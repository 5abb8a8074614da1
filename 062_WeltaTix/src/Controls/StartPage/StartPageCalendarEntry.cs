/*
 * Plain data holder for one calendar entry: identifier, date, title, text and two flags.
 */
using System;

namespace WeltaTix.Controls.StartPage {
    public class StartPageCalendarEntry {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public bool Deleted { get; set; }
        public bool UserDefined { get; set; }
    }
}
