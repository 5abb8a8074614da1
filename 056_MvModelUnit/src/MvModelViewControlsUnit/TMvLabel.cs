using System.ComponentModel;
using Borland.Delphi;
using MvModelUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>A label showing the text of a string model (TStrMd).</summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TMvLabel : TBaseMvLabel
    {
        public TMvLabel(Component AOwner) : base(AOwner)
        {
        }

        protected internal override string GetText(TMd Md)
        {
            return Md is TStrMd ? (Md as TStrMd).Value : "";
        }
    }
}
