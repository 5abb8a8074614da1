/*
 * Contract a data grid exposes for counting, adding and clearing rows, and for editing text passed
 * by reference.
 */
namespace WeltaTix.Controls
{
    public interface IDataGridBase
    {
        int ItemCount();
        bool CanDeleteRows { get; }
        object AddNewItem();
        void DeleteAllRows();

        bool EditTextDlg(ref string value);

        bool OpenEditTextDlg(ref string text);
    }
}
