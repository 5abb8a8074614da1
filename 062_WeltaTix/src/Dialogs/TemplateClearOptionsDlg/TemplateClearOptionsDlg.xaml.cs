/*
 * Shows a modal dialog for editing the template clear options kept in an audit storage unit's
 * metadata. Edits are written back only when the user confirms. The stored string is loaded into a
 * TRemFileOptions object and handed to a view model that edits that same object. On OK the object
 * is serialized back into the same metadata entry.
 */
using AuditStorageUnit;
using BaseAppStorageUnit;
using RemFileOptionsUnit;
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Dialogs.TemplateClearOptionsDlg
{
    public class TemplateClearOptionsDlg
    {
        public static bool Execute(AuditStorageUnit.TAuditStorageUnit storageUnit)
        {
            TRemFileOptions options = new TRemFileOptions();

            // Without a stored entry, the dialog starts from whatever a newly constructed options
            // object holds.
            if (storageUnit.GetMetadataVariable(TReMetaData.TemplateClearOptions) != null)
                options.LoadFromString(storageUnit.GetMetadataValue(TReMetaData.TemplateClearOptions));

            // The view model writes every edit straight into this options instance, so nothing has
            // to be copied back after the dialog closes.
            TemplateClearOptionsViewModel viewModel = new TemplateClearOptionsViewModel(options);

            TemplateClearOptionsWindow dlg = new TemplateClearOptionsWindow()
            {
                DataContext = viewModel,
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            var yesNo = dlg.ShowDialog();
            // ShowDialog returns a nullable bool. Both null and false count as cancel, which
            // leaves the metadata untouched.
            var okOrCancel = (yesNo.HasValue && yesNo.Value) ? true : false;

            if (okOrCancel)
            {
                storageUnit.SetMetadataValue(TReMetaData.TemplateClearOptions,
                    options.GetAsStringValue());
                return true;
            }
            else
                return false;
        }
    }
}
