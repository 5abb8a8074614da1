using Borland.Vcl;

namespace XbrlUtilsUnit
{
    /// <summary>
    /// This class has no members.
    /// </summary>
    public class TXbrlUtils
    {

    }
}
