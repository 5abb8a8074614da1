/*
 * Tests FeeFormulaOpreater's two helpers on small fee tables. feeOption drops or rewrites rows
 * according to the print options. updateFormula replaces the row names in one row's formula with
 * the other rows' codes. Rows builds a new list on each call, so every test starts from the same
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using Module.ReportXlsx.Common.Data;
using Xunit;
using ZALRIZA.AppBase.Model.Report;

namespace Module.ReportXlsx.Tests
{
    public class FeeFormulaOptionTests
    {
        /// <summary>
        /// Row 2 is the child of row 1 through PID; row 3 is the only row that is not a fee
        /// formula, and it stands for a resource line.
        /// </summary>
        private static List<FeeFormula> Rows() => new List<FeeFormula>
        {
            new FeeFormula { ID = "1", Name = "基本直接费", FreeBase = -1, IsFeeFormula = true, SubAmount = 10m, Price = 2m },
            new FeeFormula { ID = "2", PID = "1", Name = "人工费", IsFeeFormula = true, SubAmount = 4m, Price = 3m },
            new FeeFormula { ID = "3", Name = "水泥", IsFeeFormula = false, SubAmount = 1.5m, Price = 300m },
            new FeeFormula { ID = "4", Name = "利润", IsFeeFormula = true, SubAmount = 7m, Price = 100m },
        };

        [Fact]
        public void InvFeeFormulaOptions_DropResourceRowsAndDirectCostChildren_AndSwapAmountAndPrice()
        {
            var option = new InvFeeFormulaOption { IsNotPrintRcj = true, IsNotPrintJc = true, IsChangePriceAmount = true };

            var rows = FeeFormulaOpreater.feeOption(Rows(), option).ToList();

            // Traced: IsNotPrintRcj drops row 3 as a non-formula row, and IsNotPrintJc drops row 2
            // as a child of row 1. IsChangePriceAmount then turns row 4's 7 and 100 into SubAmount
            // 100 and Price 7.
            Assert.Equal(new[] { "1", "4" }, rows.Select(r => r.ID));
            Assert.Equal(100m, rows[1].SubAmount);
            Assert.Equal(7m, rows[1].Price);
        }

        [Fact]
        public void NotPrintingFeeRates_ZeroesTheFormulaAmounts_BeforeTheSwap()
        {
            var option = new InvFeeFormulaOption { IsNotPrintFeeRadio = true, IsChangePriceAmount = true };

            var rows = FeeFormulaOpreater.feeOption(Rows(), option).ToList();

            Assert.Equal(4, rows.Count);
            var profit = rows.Single(r => r.ID == "4");
            // Row 4's amount 7 is zeroed first; the swap then moves it to Price (0) and moves 100
            // to SubAmount.
            Assert.Equal(100m, profit.SubAmount);
            Assert.Equal(0m, profit.Price);
            var cement = rows.Single(r => r.ID == "3");
            Assert.Equal(1.5m, cement.SubAmount);
            // The cement row is not a fee formula, so it is neither zeroed nor swapped.
            Assert.Equal(300m, cement.Price);
        }

        [Fact]
        public void NoOption_LeavesTheRowsUntouched()
        {
            var rows = Rows();
            // With a null option the same list instance comes back.
            Assert.Same(rows, FeeFormulaOpreater.feeOption(rows, (InvFeeFormulaOption)null));
        }

        [Fact]
        public void FormulaNames_AreReplacedByTheRowCodes_AndUnknownNamesDropWithTheirOperator()
        {
            var rows = new List<FeeFormula>
            {
                new FeeFormula { Name = "人工费", Code = "F1" },
                new FeeFormula { Name = "材料费", Code = "F2" },
                new FeeFormula { Name = "合计", Formula = "人工费+材料费*运输费" },
            };

            FeeFormulaOpreater.updateFormula(rows, rows[2]);

            // Traced: 人工费 becomes F1 and 材料费 becomes F2; 运输费 matches no row, so it is dropped with
            // the * before it, giving "F1+F2".
            Assert.Equal("F1+F2", rows[2].Formula);
            Assert.Equal("F1", rows[0].FeeKey);
            Assert.Equal("F2", rows[1].FeeKey);
        }

        [Fact]
        public void FormulaStartingWithAnUnknownName_DropsItWithTheOperatorAfterIt()
        {
            var rows = new List<FeeFormula>
            {
                new FeeFormula { Name = "人工费", Code = "F1" },
                new FeeFormula { Name = "合计", Formula = "运输费+人工费" },
            };

            FeeFormulaOpreater.updateFormula(rows, rows[1]);

            // With the unknown name first, it is the operator after it that goes: "运输费+人工费"
            // becomes "F1".
            Assert.Equal("F1", rows[1].Formula);
        }
    }
}
