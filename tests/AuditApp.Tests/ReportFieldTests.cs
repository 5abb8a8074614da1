/*
 * Tests the field print calls of a report, where each field names an address and prints the value
 * the data provider gives there through the given format. A dictionary-backed provider keyed by
 * address text supplies the values. A report prints three rows of number, boolean, date and text
 * fields, and Rows reads the first page back as each row's field texts joined by |. The second
 * test runs the same report over the plain provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlreVia;
using Borland.Delphi;
using CyveviaAddressInterfaceUnit;
using DelphiUnityUnit;
using FormatListUnit;
using MvCyveviaAddressFactoryUnit;
using ReportGeneratorManagerUnit;
using ReportTypesUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class ReportFieldTests
    {
        // The program's data providers are not in the tree: this one holds values by the address's text.
        class TValuesProvider : DataProviderUnit.TDataProvider
        {
            /// <summary>
            /// Keyed by the address's debug string; for the addresses Addr builds, this is the path
            /// text, such as /sales.
            /// </summary>
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

            public override object GetValue(ICyveviaAddress Address)
            {
                object Value;
                // An address with no entry gives null, which the field prints as empty text.
                return Values.TryGetValue(Address.GetAsDebugString(), out Value) ? Value : null;
            }
        }

        static ICyveviaAddress Addr(string Text)
        {
            return new TMvCyveviaAddress { Address = Text };
        }

        class TFieldReport : TCyveviaReport
        {
            public TFieldReport(object Manager, DataProviderInterfaceUnit.IDataProvider Provider) : base(Manager, Provider, "Fields")
            {
            }

            public override void Body()
            {
                // Two fixed decimals and a thousands separator: 1234567.456 prints as 1 234
                // 567.46.
                TFormatFloat Amount = new TFormatFloat("") { MinDec = 2, MaxDec = 2, ShowThousandOptions = CyveviaFormattingUnit.TShowThousandOptions.SP };
                TFormatBoolean YesNo = new TFormatBoolean("") { TrueText = "Yes", FalseText = "No" };
                TFormatDateTime Date = new TFormatDateTime("") { FormatStr = "yyyy-mm-dd" };
                NumberFieldPrint(Addr("/sales"), 0, "NM", TTabAlignment.taLeft, Amount, false, null);
                BooleanFieldAddrPrint(Addr("/audited"), 50, "NM", TTabAlignment.taLeft, YesNo, false, null);
                DateTimeFieldPrint(Addr("/closed"), 100, "NM", TTabAlignment.taLeft, Date, false, null);
                NewRow();
                // No value is stored for /missing, so this column prints empty.
                NumberFieldPrint(Addr("/missing"), 0, "NM", TTabAlignment.taLeft, Amount, false, null);
                // /closedAt holds a TDateTime rather than a DateTime and prints through the same
                // date format.
                DateTimeFieldPrint(Addr("/closedAt"), 100, "NM", TTabAlignment.taLeft, Date, false, null);
                NewRow();
                TextFieldPrint(Addr("/name"), 0, "NM", TTabAlignment.taLeft, false);
                NewRow();
            }
        }

        static List<string> Rows(TCyveviaReport Report)
        {
            // Only the first page is read; each row becomes its field texts joined by |.
            return ((TPage)Report.PageColl[0]).Body.Cast<TRowObj>()
                .Select(R => string.Join("|", R.ColumnColl.Cast<TPrnFieldObj>().Select(F => F.Text))).ToList();
        }

        [Fact]
        public void FieldsPrintTheProvidersValuesAtTheirAddressesInTheirFormats()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            TValuesProvider Provider = new TValuesProvider();
            Provider.Values["/sales"] = 1234567.456;
            Provider.Values["/audited"] = true;
            Provider.Values["/closed"] = new DateTime(2024, 3, 7);
            Provider.Values["/closedAt"] = (TDateTime)new DateTime(2023, 12, 31, 18, 30, 0);
            Provider.Values["/name"] = "Acme AB";
            TFieldReport Report = new TFieldReport(Manager, Provider);
            Manager.Preview(Report);
            // The thousands separator comes out as a no-break space, so it is turned into a plain
            // space before comparing.
            Assert.Equal(new[] { "1 234 567.46|Yes|2024-03-07", "|2023-12-31", "Acme AB" }, Rows(Report).Select(R => R.Replace('\u00a0', ' ')).ToArray());
            Assert.Single(Manager.PreviewPages);
        }

        [Fact]
        public void AReportWithThePlainProviderPrintsEmptyFields()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            TFieldReport Report = new TFieldReport(Manager, new DataProviderUnit.TDataProvider());
            Manager.Preview(Report);
            // Every field prints empty, which leaves only the separators of rows with three, two
            // and one fields.
            Assert.Equal(new[] { "||", "|", "" }, Rows(Report).ToArray());
        }
    }
}
