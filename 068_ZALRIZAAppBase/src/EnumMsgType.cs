/*
 * Message kinds shown to the user: Info, Warg and Error.
 */
namespace ZALRIZA.AppBase
{
    public enum EnumMsgType
    {
        Info,
        Warg,
        Error
    }
}
