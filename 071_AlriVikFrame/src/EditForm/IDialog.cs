/*
 * An edit dialog: its name, data context and result, and a way to close it.
 */
namespace AlriVik.Frame.EditForm
{
    /// <summary>
    /// 编辑对话框
    /// </summary>
    public interface IDialog
    {
        string Name { get; set; }
        object DataContext { get; set; }
        bool? DialogResult { get; set; }
        void Close();
    }
}
