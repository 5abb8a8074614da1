/*
 * An empty subclass whose behaviour all comes from TGraphicControl.
 */
using Borland.Vcl;

namespace CtlLabel
{
    public class TLiteLabel : TGraphicControl
    {
    }
}
