/*
 * Tests the report expression evaluator, where [n] in an expression reads the value of the
 * evaluator's n-th entry in Addresses from its data provider. A dictionary-backed provider and the
 * Expr helper give a fixed set of values and four addresses. A small report prints expressions
 * through ExprPrint, and the first test reads them back from the preview's first page. A second
 * test feeds in a condition compressed by the XML address manager. The last test checks operator
 * binding, empty values, and the expressions refused when built or when evaluated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlreVia;
using Borland.Vcl;
using CyveviaAddressInterfaceUnit;
using CyveviaReportExprEvalUnit;
using DelphiUnityUnit;
using FormatListUnit;
using NaCyveviaAddressUnit;
using NjXMLAddressManagerUnit;
using ReportGeneratorManagerUnit;
using ReportTypesUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class ReportExpressionTests
    {
        // The program's data providers are not in the tree: this one holds values by the address's text.
        class TValuesProvider : DataProviderUnit.TDataProvider
        {
            /// <summary>
            /// Keyed by the address's debug string, so a value is found only when its key is
            /// written exactly as that address renders itself.
            /// </summary>
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

            public override object GetValue(ICyveviaAddress Address)
            {
                object Value;
                // An address with no entry gives null, which the evaluator treats as no value.
                return Values.TryGetValue(Address.GetAsDebugString(), out Value) ? Value : null;
            }
        }

        static TValuesProvider Provider()
        {
            TValuesProvider Result = new TValuesProvider();
            // The keys are the debug form of the addresses Expr adds; for example, the address
            // named sales reads NA:sales. Nothing is stored for missing.
            Result.Values["NA:sales"] = 1500;
            Result.Values["NA:costs"] = 400.25;
            Result.Values["NA:name"] = "Acme AB";
            return Result;
        }

        static TCyveviaReportExprEval Expr(string Text, DataProviderInterfaceUnit.IDataProvider Provider)
        {
            TCyveviaReportExprEval Result = new TCyveviaReportExprEval(Text, Provider);
            // The order of these names fixes the indices: [0] sales, [1] costs, [2] name, [3]
            // missing. No address stands behind [4].
            foreach (string Name in new[] { "sales", "costs", "name", "missing" })
                Result.Addresses.Add(new TNaCyveviaAddress(Name));
            return Result;
        }

        class TExpressionReport : TCyveviaReport
        {
            public TExpressionReport(object Manager, DataProviderInterfaceUnit.IDataProvider Provider) : base(Manager, Provider, "Expressions")
            {
            }

            public override void Body()
            {
                TFormatFloat Amount = new TFormatFloat("") { MinDec = 2, MaxDec = 2 };
                // (1500 - 400.25) * 2 = 2199.5, which prints with exactly two decimals as 2199.50.
                ExprPrint(Expr("([0] - [1]) * 2", FDataProvider), 0, "NM", TTabAlignment.taLeft, Amount, -1, null);
                ExprPrint(Expr("'Company: ' + [2]", FDataProvider), 60, "NM", TTabAlignment.taLeft, null, -1, null);
                NewRow();
                // 1500 > 1000 holds and the name is not empty, so the boolean format prints Yes.
                ExprPrint(Expr("[0] > 1000 AND NOT empty([2])", FDataProvider), 0, "NM", TTabAlignment.taLeft,
                    new TFormatBoolean("") { TrueText = "Yes", FalseText = "No" }, -1, null);
                ExprPrint(Expr("date(2024, 12, 31)", FDataProvider), 60, "NM", TTabAlignment.taLeft, new TFormatDateTime("") { FormatStr = "yyyy-mm-dd" }, -1, null);
                // [3] has an address but no value, so this column prints empty and the row's
                // joined text ends in |.
                ExprPrint(Expr("[3]", FDataProvider), 120, "NM", TTabAlignment.taLeft, Amount, -1, null);
                NewRow();
            }
        }

        [Fact]
        public void ExpressionObjectsPrintTheirValuesOnThePages()
        {
            // Registers the manager singleton before GetInstance asks for the manager.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            TExpressionReport Report = new TExpressionReport(Manager, Provider());

            Manager.Preview(Report);

            // Each body row of the first page becomes its expression objects' texts joined by |.
            List<string> Rows = ((TPage)Report.PageColl[0]).Body.Cast<TRowObj>()
                .Select(R => string.Join("|", R.ColumnColl.Cast<TPrnExprObj>().Select(O => O.Text))).ToList();
            Assert.Equal(new[] { "2199.50|Company: Acme AB", "Yes|2024-12-31|" }, Rows.ToArray());
            Assert.Single(Manager.PreviewPages);
        }

        [Fact]
        public void ASectionConditionCompressedByTheAddressManagerIsEvaluatedOverItsAddresses()
        {
            // As the section settings hold a condition: its addresses in full, compressed to [n] by the address manager.
            TXMLAddress Sales = new TXMLAddress("") { Kind = TXMLAddressKind.akCA, CaAddress = new TNaCyveviaAddress("sales") };
            TXMLAddress Costs = new TXMLAddress("") { Kind = TXMLAddressKind.akCA, CaAddress = new TNaCyveviaAddress("costs") };
            TNjXMLAddressManager Manager = new TNjXMLAddressManager();
            TValuesProvider Values = Provider();
            // Each TXMLAddress goes into the condition as its full text. CompressCondition numbers
            // the addresses in order of first appearance, so the repeated Sales becomes [0] again.
            TCyveviaReportExprEval Condition = new TCyveviaReportExprEval(Manager.CompressCondition(Sales + " > 0 and " + Costs + " < " + Sales), Values);
            // The manager's entries come in the same order as the indices, so adding their
            // CaAddress values makes [n] read the n-th address.
            for (int I = 0; I < Manager.Count; I++)
                Condition.Addresses.Add(Manager[I].CaAddress);

            Assert.Equal("[0] > 0 and [1] < [0]", Condition.Expr);
            // 1500 > 0 and 400.25 < 1500, so the condition holds.
            Assert.True(Condition.EvaluateAsBoolean());
            // The condition reads the provider on each evaluation: with costs at 2000, 2000 < 1500
            // fails.
            Values.Values["NA:costs"] = 2000;
            Assert.False(Condition.EvaluateAsBoolean());
        }

        [Fact]
        public void TheLanguageBindsItsOperatorsAndRefusesWhatIsNoExpression()
        {
            TValuesProvider Values = Provider();
            Assert.Equal(9.0, Expr("(1 + 2) * 3", Values).Evaluate());
            // Multiplication binds before addition: 1 + 6 = 7.
            Assert.Equal(7.0, Expr("1 + 2 * 3", Values).Evaluate());
            // 3 * -2 = -6 < 0 holds, so the OR holds whatever 1 / 0 = 1 gives.
            Assert.True(Expr("3 * -2 < 0 OR 1 / 0 = 1", Values).EvaluateAsBoolean());
            // A divisor next to nothing gives 0; an address without a value takes the other side's type.
            Assert.Equal(0.0, Expr("[0] / [3]", Values).Evaluate());
            Assert.True(Expr("[3] = '' AND [3] <> 1 AND empty([3])", Values).EvaluateAsBoolean());
            // 'abc' < 'abd' holds and 2 >= 2.5 does not, so exactly one side is true and the XOR
            // holds.
            Assert.True(Expr("'abc' < 'abd' XOR 2 >= 2.5", Values).EvaluateAsBoolean());
            // The empty expression (a new section's) has no value: as a condition it does not hold.
            Assert.Null(new TCyveviaReportExprEval("", null).Evaluate());
            Assert.False(new TCyveviaReportExprEval("", null).EvaluateAsBoolean());

            // Malformed text is refused in the constructor, before any value is read. The cases
            // are a dangling operator, an open string, a non-numeric index, an open parenthesis,
            // an unknown function, two operands in a row, and date with two arguments.
            foreach (string Wrong in new[] { "1 +", "'abc", "[x]", "(1 + 2", "sum(1)", "1 2", "date(1, 2)" })
                Assert.Throws<EConvertError>(() => new TCyveviaReportExprEval(Wrong, null));
            // These parse but fail when evaluated: a number added to a string, an index with no
            // address behind it, and a number read as a boolean.
            Assert.Throws<EConvertError>(() => Expr("1 + 'a'", Values).Evaluate());
            Assert.Throws<EConvertError>(() => Expr("[4] > 0", Values).Evaluate());
            Assert.Throws<EConvertError>(() => Expr("[0] + 1", Values).EvaluateAsBoolean());
        }
    }
}
