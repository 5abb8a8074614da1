using System.Collections.ObjectModel;

namespace WeltaTix.Dialogs.XbrlDialogs
{
    /// <summary>
    /// An e-mail address the company register notifies about the filed report, as the filing dialog lists them: the address
    /// and whether it is ticked (for deletion).
    /// </summary>
    public class NotifyEmailListClass
    {
        public string NotifyEmailCaption { get; set; }
        public bool NotifyemailChecked { get; set; }

        /// <summary>Adds the address at the end of the list.</summary>
        public static void AddToNotifyEmail(string email, bool isChecked, ObservableCollection<NotifyEmailListClass> list)
        {
            list.Add(new NotifyEmailListClass { NotifyEmailCaption = email, NotifyemailChecked = isChecked });
        }
    }
}
