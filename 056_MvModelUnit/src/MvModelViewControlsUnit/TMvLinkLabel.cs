using System.ComponentModel;
using Borland.Delphi;

namespace MvModelViewControlsUnit
{
    /// <summary>A model label used as a link: the form handles its OnClick.</summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TMvLinkLabel : TMvLabel
    {
        public TMvLinkLabel(Component AOwner) : base(AOwner)
        {
        }
    }
}
