using System;
using System.ComponentModel;
using System.Globalization;
using Borland.Delphi;
using Borland.Vcl.Units;
using MvModelUnit;
using MvViewUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>An edit box bound to an integer model (TIntMd).</summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TIntMvEdit : TNumMvEdit
    {
        /// <summary>Class reference of TIntMvEdit.</summary>
        public class MetaClass : TClass
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() { FInstanceTypeHandle = typeof(TIntMvEdit).TypeHandle; }
        }

        public TIntMvEdit(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// The integer at Address under View as text: "" when there is no integer model there, or
        /// when it is 0 and ShowZero is off; with ThousandSep the digits are grouped.
        /// </summary>
        [TMethod(4u)]
        public static string GetValueFromAddress(MetaClass Self, TView View, string Address, bool ShowZero, bool ThousandSep)
        {
            TIntMd m = View != null ? View.GetModel(View.ConcatAddress(Address)) as TIntMd : null;
            if (m == null || (m.Value == 0 && !ShowZero))
                return "";
            return ThousandSep ? m.Value.ToString("#,##0", CultureInfo.CurrentCulture) : SysUtils.IntToStr(m.Value);
        }

        public int Value
        {
            get
            {
                if (Focused())
                    SetValueToModel();
                TIntMd m = GetModel() as TIntMd;
                return m != null ? m.Value : 0;
            }
        }

        protected internal override void GetValueFromModel()
        {
            Text = GetValueFromAddress(MetaClass.Instance, View, Address, FShowZero, FThousandSep);
        }

        /// <summary>Empty text is stored as 0; text that is no integer puts the model's value back.</summary>
        protected internal override void SetValueToModel()
        {
            TMd m = GetModel();
            if (m == null)
                return;
            if (!(m is TIntMd))
            {
                WrongModelType();
                return;
            }
            string s = SysUtils.Trim(Text).Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
            int v;
            if (s.Length == 0)
                v = 0;
            else if (!int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out v))
            {
                GetValueFromModel();
                return;
            }
            (m as TIntMd).Value = v;
        }
    }
}
