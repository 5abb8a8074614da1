/*
 * Binds a TDateMvEdit through a TView to a TDateMd in a model tree and registers
 * TMvComponentDateFormatHandler. With ShortDateFormat at dd.mm.yyyy, text is committed with
 * StopEditing. The test then checks the model value, the reformatted text and OnError. The date
 * format and the edit's handler are global, so finally restores both.
 */
using Borland.Vcl.Units;
using MvComponentDateFormatHandlerUnit;
using MvModelUnit;
using MvModelViewControlsUnit;
using MvViewUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>CYVEVIADateUnit's rules, as a date edit reads dates through 056's component date-format handler.</summary>
    public class CYVEVIADateUnitTests
    {
        [Fact]
        public void DateEditWithTheComponentHandlerReadsDatesByTheDateRules()
        {
            string Format = SysUtils.ShortDateFormat;
            TModelManager M = new TModelManager(null);
            TMd Root = new TMd("root");
            TDateMd Closing = (TDateMd)Root.AddModel(new TDateMd("closing", 0), false);
            M.Model = Root;
            TView View = new TView(null);
            View.ModelManager = M;
            View.BaseAddress = "/root";
            TDateMvEdit Edit = new TDateMvEdit(null);
            try
            {
                SysUtils.ShortDateFormat = "dd.mm.yyyy";
                TMvComponentDateFormatHandler.Register();
                bool Failed = false;
                // The flag shows whether any entry raised OnError.
                Edit.OnError = (S, Md) => Failed = true;
                Edit.View = View;
                Edit.Address = "closing";

                // Typed without separators, which SysUtils.StrToDate refuses.
                Edit.Text = "311224";
                Edit.StopEditing();
                // "311224" splits into day 31, month 12 and two-digit year 24. It is shown back in
                // the dd.mm.yyyy format.
                Assert.Equal(SysUtils.EncodeDate(2024, 12, 31).Value, Closing.Value.Value);
                Assert.Equal("31.12.2024", Edit.Text);

                // Day and month only: this year.
                Edit.Text = "1/7";
                Edit.StopEditing();
                Assert.Equal(SysUtils.EncodeDate((ushort)System.DateTime.Today.Year, 7, 1).Value, Closing.Value.Value);

                // A date's form but no calendar date: 0, no error.
                Edit.Text = "30.2.2024";
                Edit.StopEditing();
                // The model value becomes 0 and OnError is not raised.
                Assert.Equal(0, Closing.Value.Value);
                Assert.False(Failed);

                Edit.Text = "31.12";
                Edit.StopEditing();
                Edit.Text = "31 dec";
                Edit.StopEditing();
                // "31.12" is accepted, and "31 dec" raises OnError.
                Assert.True(Failed);
                // The failed entry leaves the text of the last accepted date, the current year's
                // 31.12.
                Assert.Equal("31.12." + System.DateTime.Today.Year, Edit.Text);
            }
            finally
            {
                SysUtils.ShortDateFormat = Format;
                TDateMvEdit.RegisterDateFormatHandler(TDateMvEdit.MetaClass.Instance, new TDateFormatHandler());
                Edit.Free();
            }
        }
    }
}
