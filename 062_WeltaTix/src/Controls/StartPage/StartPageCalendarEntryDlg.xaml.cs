/*
 * Modal dialog for editing a calendar entry's date, title and text. ShowDlg fills the controls
 * from its ref arguments and shows the window. It writes the edited values back only when OK
 * closed it.
 */
using System.Windows;
using System.Windows.Controls;
using System;

namespace WeltaTix.Controls.StartPage
{
public partial class StartPageCalendarEntryDlg : Window
{
    public StartPageCalendarEntryDlg() {
        this.InitializeComponent();
    }
    public static bool ShowDlg(ref DateTime Date, ref string Title, ref string Text) {
        StartPageCalendarEntryDlg dlg = new StartPageCalendarEntryDlg();
        dlg.datePicker.SelectedDate = Date;
        dlg.titleTextBox.Text = Title;
        dlg.textTextBox.Text = Text;
        // ShowDialog returns a nullable bool, so a null or false result counts as Cancel.
        if (true.Equals(dlg.ShowDialog())) {
            Date = dlg.datePicker.SelectedDate ?? Date;
            Title = dlg.titleTextBox.Text;
            Text = dlg.textTextBox.Text;
            return true;
        } else
            return false;
    }

    private void okButton_Click(object sender, RoutedEventArgs e) {
        this.DialogResult = true;
    }

    private void cancelButton_Click(object sender, RoutedEventArgs e) {
        this.DialogResult = false;
    }
}
}
