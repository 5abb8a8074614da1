using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl.Units;
using CYVEVIAMessagesUnit;
using MvModelUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// An edit box bound to a date model (TDateMd). Typed text is read by the registered date
    /// handler; empty text clears the date (0). Text that is no date calls OnError, or without
    /// one tells the user, and shows the model's date again.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TDateMvEdit : TBaseMvEdit
    {
        /// <summary>Class reference of TDateMvEdit.</summary>
        public class MetaClass : TClass
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() { FInstanceTypeHandle = typeof(TDateMvEdit).TypeHandle; }
        }

        public TDateMvEditError OnError;

        public TDateMvEdit(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>Makes every date edit read dates through Handler.</summary>
        [TMethod(4u)]
        public static void RegisterDateFormatHandler(MetaClass Self, IDateFormatHandler Handler)
        {
            Units.MvModelViewControlsUnit.DateFormatHandler = Handler;
        }

        protected internal override void GetValueFromModel()
        {
            TDateMd m = GetModel() as TDateMd;
            Text = m != null && m.Value.Value != 0 ? SysUtils.FormatDateTime(SysUtils.ShortDateFormat, m.Value) : "";
        }

        protected internal override void SetValueToModel()
        {
            TMd m = GetModel();
            if (m == null)
                return;
            if (!(m is TDateMd))
            {
                WrongModelType();
                return;
            }
            TDateMd d = m as TDateMd;
            if (SysUtils.Trim(Text).Length == 0)
            {
                d.Value = 0;
                return;
            }
            try
            {
                d.Value = Units.MvModelViewControlsUnit.DateFormatHandler.GetDate(SysUtils.Trim(Text));
            }
            catch (System.Exception)
            {
                if (OnError != null)
                    OnError(this, d);
                else
                    TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, Borland.Delphi.Units.System.LoadResString(typeof(Units.MvModelViewControlsUnit), Units.MvModelViewControlsUnit.ConvertTextToDateError), "", "");
                GetValueFromModel();
            }
        }
    }
}
