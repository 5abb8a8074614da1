/*
 * An empty subclass whose behaviour all comes from TPanel.
 */
using Borland.Vcl;

namespace CtlExtendedInfo
{
    public class TCtlExtraInfo : TPanel
    {
    }
}
