/*
 * Login methods: password entry or QR code.
 */
namespace ZALRIZA.AppBase.FrameCore
{
    public enum LoginType
    {
        Pwd,
        QR
    }
}
