using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Vcl.Design.DesignIntf;

// CYVEVIA
using MvModelUnit;
using MvModelViewControlsUnit;
using CYVEVIAMessagesUnit;
using MvViewUnit;

#if false // the unit class stands in Units/MvModelViewControlsUnit.cs (the fuller copy)
namespace MvModelViewControlsUnit
{
    namespace Units
    {
        public sealed class MvModelViewControlsUnit
        {
            static MvModelViewControlsUnit()
            {
				// Forces the class constructors of the runtime, model, date, view and message
				// units to run before any control in this unit is created.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvModelViewControlsUnit).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(Borland.Delphi.Units.System).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(CYVEVIADateUnit.Units.CYVEVIADateUnit).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(MvViewUnit.Units.MvViewUnit).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(MvRuntimeModelViewUnit.Units.MvRuntimeModelViewUnit).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
			}

		}
	}
}

#endif

namespace MvModelViewControlsUnit
{
    [TUnitName("MvModelViewControlsUnit")]
    public partial class TIntMvComboBox : TBaseMvComboBox
    {
        internal bool FAllowNeg;
        
        internal bool FShowZero;
        
        internal bool FThousandSep;
        
        /// <summary>
        /// While the control has focus, the typed text may not have reached the model yet, so it is
        /// saved first. Text that is not a valid integer reads as 0.
        /// </summary>
        internal int GetValue()
        {
            int Result = 0;
            if (Focused())
            {
                SetValueToModel();
            }
            
            Result = SysUtils.StrToIntDef(DigitsOnly(Text), 0);
            return Result;
        }
        
        /// <summary>
        /// Only the bound model is written. Text is left unchanged, and at design time nothing is
        /// written at all.
        /// </summary>
        internal void SetValue([In]int Value)
        {
            if ((ComponentState & TComponentState.csDesigning) == 0)
            {
                if (FView != null)
                {
                    TMd m;
                    // The model is resolved from the view's base address joined with this
                    // control's address, so the same address can point to different models under
                    // different views.
                    IAddress iAddress = FView.ConcatAddress(FAddress);
                    m = FView.GetModel(iAddress);
                    
                    if (m != null)
                        if (m is TIntMd)
                        {
                            (m as TIntMd).Value = Value;
                        }
                        else
                        {
                            // When the address holds a model other than an integer model, an error
                            // is reported and nothing is written. When it holds no model, nothing
                            // is reported.
                            TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, "Wrong model type at this address " + FView.ConcatAddress(FAddress).GetAsString(), "", "");
                        }
                }
            }
        }
        
        /// <summary>
        /// Turning negatives off flips the sign of the current text and of every item, for example
        /// "-12" becomes "12". This happens only at run time.
        /// </summary>
        internal void SetAllowNeg(bool v)
        {
            if (FAllowNeg != v)
            {
                FAllowNeg = v;
                if ((ComponentState & TComponentState.csDesigning) == 0)
                {
                    int i = SysUtils.StrToIntDef(Text, 0);
                    if (i < 0 && !FAllowNeg)
                    {
                        Text = SysUtils.IntToStr(-i);
                    }
                    for (int j = 0, last = Items.Count - 1; j <= last; j ++)
                    {
                        i = SysUtils.StrToIntDef(Items[j], 0);
                        if (i < 0 && !FAllowNeg)
                        {
                            Items[j] = SysUtils.IntToStr(-i);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The text is refreshed only when the component is not loading and the user is not
        /// editing, so half-typed input is never overwritten.
        /// </summary>
        internal void SetShowZero(bool v)
        {
            if (FShowZero != v)
            {
                FShowZero = v;
                if ((ComponentState & TComponentState.csLoading) == 0
                        && !Focused())
                    GetValueFromModel();
            }
        }
        
        internal void SetThousandSep(bool v)
        {
            FThousandSep = v;
            if ((ComponentState & TComponentState.csLoading) == 0
                    && !Focused())
                GetValueFromModel();
        }
        
        /// <summary>
        /// Keeps only '-' and the digits 0 to 9. For example "-1.234x" becomes "-1234". A minus
        /// sign that is not first is also kept, so StrToInt can still fail on the result. Null or
        /// empty input gives "".
        /// </summary>
        private static string DigitsOnly([In]string s)
        {
            int i;
            int length = s == null ? 0 : s.Length;
            char[] Result = new char[length];
            int k = 0;
            for (i = 1; i <= length; i ++)
            {
                if ((s[i-1] == '-' || s[i-1] >= '0' && s[i-1] <= '9'))
                {
                    k ++;
                    Result[k-1] = s[i-1];
                }
            }
            
            return new string(Result, 0, k);
        }
        
        /// <summary>
        /// The ShowZero and ThousandSep arguments are not read here. Anything that is not an
        /// integer model returns 0.
        /// </summary>
        [TMethod(4u)]
        public static int GetValueFromAddress(MetaClass Self, TView View, string Address, bool ShowZero, bool ThousandSep)
        {
            int Result = 0;
            TMd m;
            if (View != null)
            {
                m = View.GetModel(View.ConcatAddress(Address));
                if (m != null)
                    if (m is TIntMd)
                    {
                        Result = (m as TIntMd).Value;
                    }
            }
            
            return Result;
        }

        /// <summary>
        /// In the list styles the matching item is selected, compared without regard to case. If no
        /// item matches, ItemIndex stays as it was. In the csDropDown style the text is set
        /// directly.
        /// </summary>
        protected internal override void GetValueFromModel()
        {
            string v = TIntMvEdit.GetValueFromAddress(TIntMvEdit.MetaClass.Instance, FView, FAddress, FShowZero, FThousandSep);
            if (Style != TComboBoxStyle.csDropDown)
            {
                for (int j = 0, last = Items.Count - 1; j <= last; j ++)
                {
                    if (SysUtils.AnsiSameText(v, Items[j]))
                    {
                        ItemIndex = j;
                        break;
                    }
                }
            }
            else
                Text = v;
        }
        
        protected internal override void SetValueToModel()
        {
            if ((ComponentState & TComponentState.csDesigning) == 0)
            {
                // Strips separators and other characters before parsing, so formatted text such as
                // "1,234" is stored as 1234.
                Text = DigitsOnly(Text);
                // Empty input is stored as 0 rather than rejected.
                if (string.IsNullOrEmpty(SysUtils.Trim(Text)))
                {
                    SetValue(0);
                }
                else
                {
                    try
                    {
                        SetValue(SysUtils.StrToInt(Text));
                    }
                    catch (System.Exception)
                    {
                        // When parsing fails, for example on "1-2" or on an overflowing value, the
                        // text is restored from the model instead of raising an error.
                        GetValueFromModel();
                    }
                    
                }
            }
        }
        
        protected internal override void DoEnter()
        {
            // Thousand separators are switched off while the value is loaded, so the user edits
            // bare digits. The flag is restored in finally even if loading throws.
            if (FThousandSep)
            {
                FThousandSep = false;
                try
                {
                    GetValueFromModel();
                    SelStart = 0;
                    SelLength = Text == null ? 0 : Text.Length;
                }
                finally
                {
                    FThousandSep = true;
                }
            }
            else
                GetValueFromModel();
            
            // The value is loaded before the base handler runs, so OnEnter handlers already see
            // the refreshed text.
            base.DoEnter();
        }
        
        protected internal override void DoExit()
        {
            base.DoExit();
            // A csDropDownList control cannot be typed into, so its text is not written back to
            // the model.
            if ((ComponentState & TComponentState.csDesigning) == 0
                    && Style != TComboBoxStyle.csDropDownList)
            {
                SetValueToModel();
            }
        }

        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            switch ((Key))
            {
                // Backspace is always allowed.
                case '\x8':
                    break;
                case '-':
                    // A minus sign is accepted only when negatives are allowed and the caret is at
                    // the start of the text. Typing over a selection does not bypass the caret
                    // check.
                    if (!FAllowNeg || SelStart != 0)
                    {
                        Key = '\x0';
                    }
                    break;
                case '\r':
                    // Enter commits the value only while the list is closed. While it is open,
                    // Enter is left to choose an item.
                    if (! DroppedDown)
                    {
                        Key = '\x0';
                        SetValueToModel();
                    }
                    break;
                default:
                    // The unsigned comparison accepts only '0' to '9', because any character below
                    // '0' wraps around to a large number.
                    if ((uint)(Key - '\x30') < 10u)
                   {
                        //nothing
                    }
                    else
                    {
                        Key = '\x0';
                    }
                    break;
            }
        }
        
        [Browsable(false)]
        public int Value
        {
            get
            {
                int Result = GetValue();
                return Result;
            }
            [param: In]set
            {
                SetValue(value);
            }
        }
        
        /// <summary>
        /// Rejects items that are not integers, that have more digits than MaxLength (the minus
        /// sign not counted), or that are negative while AllowNeg is false. The checks run in that
        /// order.
        /// </summary>
        public override void AddItem(string Item, object AObject)
        {
            int i;
            try
            {
                // Any parse failure, such as an empty string, letters or an overflowing value, is
                // re-raised with the item named in the message.
                i = SysUtils.StrToInt(Item);
            }
            catch
            {
                throw new System.Exception("Value sent to TIntMvComboBox.AddItem must be an string representing an integer. Item=" + Item);
            }
            
            if (MaxLength > 0)
            {
                // MaxLength can actually just be placed before the "-"
                // but it really is not very realistic.
                // cannot really think of a case where it should be
                // handled.
                string s = SysUtils.IntToStr(System.Math.Abs(i));
                if (s.Length > MaxLength)
                {
                    throw new System.Exception("Value longer than MaxLength. Item=" + Item + ", Maxlength=" + SysUtils.IntToStr(MaxLength));
                }
            }
            
            if (i < 0 && !FAllowNeg)
            {
                throw new System.Exception("Not allowed to add negative values when AllowNeg is set to false.");
            }
            
            base.AddItem(Item, AObject);
        }
        
        [Browsable(true)]
        public TStrings Items
        {
            get
            {
                TStrings Result = base.Items;
                return Result;
            }
            [param: In]set
            {
                base.Items = value;
            }
        }
    
        [Browsable(true)]
        public bool AllowNeg
        {
            get
            {
                bool Result = FAllowNeg;
                return Result;
            }
            set
            {
                SetAllowNeg(value);
            }
        }
        
        [Browsable(true)]
        public bool ShowZero
        {
            get
            {
                bool Result = FShowZero;
                return Result;
            }
            set
            {
                SetShowZero(value);
            }
        }
        
        [Browsable(true)]
        public bool ThousandSep
        {
            get
            {
                bool Result = FThousandSep;
                return Result;
            }
            set
            {
                SetThousandSep(value);
            }
        }
        static TIntMvComboBox()
        {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvModelViewControlsUnit).TypeHandle);
        }
        
        public TIntMvComboBox(Component AOwner) : base(AOwner)
        {
        }
    }
}
