/*
 * Contract for signing a user in and for checking access to a menu key.
 */
namespace AlriVik.Frame.Interface
{
    /// <summary>
    /// 用户管理
    /// </summary>
    public interface IUserManager
    {
        bool Login(string UserName, string PassWord);
        bool HasPermission(string MenuKey);
    }
}
