// Stand-in for the user record of the QR-code sign-in service (an outside OAuth service, not on these machines).
namespace ZALRIZA.AppBase.FrameCore
{
    public class OAuthUser
    {
        public string unionid { get; set; }

        public string nickname { get; set; }

        public string country { get; set; }

        public string province { get; set; }

        public string city { get; set; }
    }
}
