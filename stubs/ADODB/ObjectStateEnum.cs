// Stand-in for ADODB.ObjectStateEnum of the ADODB COM library.
namespace ADODB
{
    public enum ObjectStateEnum
    {
        adStateClosed = 0,
        adStateOpen = 1
    }
}
