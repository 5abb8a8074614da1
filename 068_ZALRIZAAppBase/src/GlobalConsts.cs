namespace ZALRIZA.AppBase
{
    /// <summary>
    /// 登录会话的全局值
    /// </summary>
    public static class GlobalConsts
    {
        /// <summary>
        /// Whether the signed-in user is an administrator. No sign-in service grants that role here
        /// (the QR-code sign-in is not available), so nobody is one.
        /// </summary>
        public static bool LoginAdmin => false;
    }
}
