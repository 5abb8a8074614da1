// Stand-in for Borland.Vcl's TControl (part): whether the control keeps its margins when aligned, and those margins.
namespace Borland.Vcl
{
    public partial class TControl
    {
        public bool AlignWithMargins;
        public TMargins Margins;
    }
}
