// Stand-in for ADODB.ConnectPromptEnum of the ADODB COM library.
namespace ADODB
{
    public enum ConnectPromptEnum
    {
        adPromptAlways = 1,
        adPromptComplete = 2,
        adPromptCompleteRequired = 3,
        adPromptNever = 4
    }
}
