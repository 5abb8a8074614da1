/*
 * Returns the user name from the IAppUserInfo service resolved through TDelphiUnity, or an empty
 * string when resolution yields null.
 */
using System.Runtime.CompilerServices;
using DelphiUnityUnit;

namespace AppUserInfoUnit
{
    public class TAppUserInfoHelper
    {
        public static string GetUserName()
        {
            string userName = "";
            IAppUserInfo userInfo = (IAppUserInfo)TDelphiUnity.GetInstance().Resolve(typeof(IAppUserInfo));
            if (userInfo != null)
            {
                userName = userInfo.GetUserName();
            }
            return userName;
        }
    }
}
