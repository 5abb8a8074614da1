/*
 * Login dialog contract; the shell keeps running only when ShowDialog returns OK.
 */
using System.Windows.Forms;

namespace AlriVik.Frame.UserManager
{
    /// <summary>
    /// 登录视图模型
    /// </summary>
    public interface IUserLoginViewModel
    {
        DialogResult DialogResult { get; set; }
        DialogResult Login();
        DialogResult ShowDialog();
    }
}
