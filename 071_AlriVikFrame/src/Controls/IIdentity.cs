/*
 * Declares a readable and writable string identity for a view.
 */
namespace AlriVik.Frame.Controls
{
    /// <summary>
    /// 带标识的视图
    /// </summary>
    public interface IIdentity
    {
        string Identity { get; set; }
    }
}
