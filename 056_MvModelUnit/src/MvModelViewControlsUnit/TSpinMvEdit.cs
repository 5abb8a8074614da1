using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// An integer model edit whose Up and Down keys step the model's value by Increment, kept
    /// within MinValue..MaxValue (equal limits mean no limit).
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TSpinMvEdit : TIntMvEdit
    {
        public int Increment = 1;
        public int MinValue;
        public int MaxValue;

        public TSpinMvEdit(Component AOwner) : base(AOwner)
        {
        }

        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            const ushort VK_UP = 0x26, VK_DOWN = 0x28;
            if (Key == VK_UP || Key == VK_DOWN)
            {
                SetValueToModel();
                TIntMd m = GetModel() as TIntMd;
                if (m != null)
                {
                    int v = m.Value + (Key == VK_UP ? Increment : -Increment);
                    if (MinValue != MaxValue)
                        v = System.Math.Max(MinValue, System.Math.Min(MaxValue, v));
                    m.Value = v;
                    GetValueFromModel();
                }
                Key = 0;
            }
            base.KeyDown(ref Key, Shift);
        }
    }
}
