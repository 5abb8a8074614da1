// Stand-in for the client of the QR-code sign-in service (an outside OAuth service, not on these machines): it refuses every code.
using System;

namespace ZALRIZA.AppBase.FrameCore
{
    public class OAuth_Token
    {
        public string access_token { get; set; }

        public string openid { get; set; }

        public OAuth_Token Get_token(string code) => throw new InvalidOperationException("The QR-code sign-in service is not available.");

        public OAuthUser Get_UserInfo(string access_token, string openid) => throw new InvalidOperationException("The QR-code sign-in service is not available.");
    }
}
