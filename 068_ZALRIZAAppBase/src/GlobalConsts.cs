using System;
using System.Collections;
using System.Linq;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase
{
    /// <summary>
    /// 登录会话的全局值
    /// </summary>
    public static class GlobalConsts
    {
        /// <summary>
        /// Whether the signed-in user (UserManager.User) is an administrator: one of its Roles, a name or a list of
        /// names as the server hands them, is "admin" (any case).
        /// </summary>
        public static bool LoginAdmin =>
            (UserManager.User?.Roles is IEnumerable roles && !(roles is string) ? roles.Cast<object>() : new[] { UserManager.User?.Roles })
            .Any(role => string.Equals(role?.ToString(), "admin", StringComparison.OrdinalIgnoreCase));
    }
}
