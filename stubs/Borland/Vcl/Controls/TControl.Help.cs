// Stand-in for Borland.Vcl's TControl (part): the help keyword the control's help page is found by.
namespace Borland.Vcl
{
    public partial class TControl
    {
        public string HelpKeyword = "";
    }
}
