using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace MvEndlessControlUnit
{
    /// <summary>The endless grid's own cell editor, for columns whose control is no model edit.</summary>
    [TUnitName("MvEndlessControlUnit")]
    public class TMvInplaceEdit : TCustomEdit
    {
        public TMvInplaceEdit(Component AOwner) : base(AOwner)
        {
        }
    }
}
