/*
 * TInvestmentSummation attaches to a TAuditStorageUnit and acts when a model is set on its
 * ModelManager. For each investments row it stores shares times nominal value as nominal capital,
 * then writes the column sums into the current year's fundamental data. When there is no
 * investments grid, the sums are set to zero. NewRoot presets every sum to 7 and every row's
 * capital to 99, so any other value shows that it was recomputed.
 */
using AuditStorageUnit;
using MvCalculationUnit;
using MvModelUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class MvCalculationUnitTests
    {
        /// <summary>
        /// The first child of years, here named current, is reached as years[1].
        /// </summary>
        const string Data = "/root/years[1]/fundamentaldata/fundamental data";

        // The current year's fundamental data: the investments grid (kind, shares, votes, nominal value,
        // nominal capital) and its sums.
        static TMd NewRoot(bool WithInvestments, params object[][] Rows)
        {
            TMd Root = new TMd("root");
            TMd Years = Root.AddModel(new TMd("years"), false);
            TMd Data_ = Years.AddModel(new TMd("current"), false).AddModel(new TMd("fundamentaldata"), false).AddModel(new TMd("fundamental data"), false);
            Years.AddModel(new TMd("previous"), false);
            Data_.AddModel(new TIntMd("sum-number-of-shares", 7), false);
            Data_.AddModel(new TIntMd("sum-number-of-votes", 7), false);
            Data_.AddModel(new TFloatMd("sum-nominal-capital", 7), false);
            if (!WithInvestments)
                return Root;
            TGridMd Grid = (TGridMd)Data_.AddModel(new TGridMd("investments"), false);
            Grid.AddModel(new TColMd("investmenttype", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("number-of-share", new TIntMd("", 0)), false);
            Grid.AddModel(new TColMd("number-of-votes", new TIntMd("", 0)), false);
            Grid.AddModel(new TColMd("nominal-value", new TFloatMd("", 0)), false);
            Grid.AddModel(new TColMd("nominal-capital", new TFloatMd("", 0)), false);
            foreach (object[] R in Rows)
            {
                // AddRow returns the new row's index, which fills shares, votes and nominal value.
                // The kind column stays blank, and the capital is preset to 99.
                int Row = Grid.AddRow();
                ((TIntMd)Grid.GetCell(1, Row)).Value = (int)R[0];
                ((TIntMd)Grid.GetCell(2, Row)).Value = (int)R[1];
                ((TFloatMd)Grid.GetCell(3, Row)).Value = (double)R[2];
                ((TFloatMd)Grid.GetCell(4, Row)).Value = 99;
            }
            return Root;
        }

        static double Float(TAuditStorageUnit Unit, string Address) { return ((TFloatMd)Unit.ModelManager.GetModelWithAddress(Address)).Value; }
        static int Int(TAuditStorageUnit Unit, string Address) { return ((TIntMd)Unit.ModelManager.GetModelWithAddress(Address)).Value; }

        [Fact]
        public void InvestmentSummation_OpenedData_GetsNominalCapitalAndSums()
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            // The constructor alone attaches the summation to the unit, so the instance need not
            // be kept.
            new TInvestmentSummation(Unit);

            // Setting the model is what runs the summation. The rows give 100 × 10.0 = 1000 and 50
            // × 0.0 = 0, so the sums are 150 shares, 600 votes and 1000 capital.
            Unit.ModelManager.Model = NewRoot(true, new object[] { 100, 100, 10.0 }, new object[] { 50, 500, 0.0 });

            Assert.Equal(1000, Float(Unit, Data + "/investments/nominal-capital[1]"));
            Assert.Equal(0, Float(Unit, Data + "/investments/nominal-capital[2]"));
            Assert.Equal(150, Int(Unit, Data + "/sum-number-of-shares"));
            Assert.Equal(600, Int(Unit, Data + "/sum-number-of-votes"));
            Assert.Equal(1000, Float(Unit, Data + "/sum-nominal-capital"));
        }

        [Fact]
        public void InvestmentSummation_WithoutInvestments_ResetsTheSums()
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            new TInvestmentSummation(Unit);

            Unit.ModelManager.Model = NewRoot(false);

            // Sums preset to 7 read 0, because the grid is missing.
            Assert.Equal(0, Int(Unit, Data + "/sum-number-of-shares"));
            Assert.Equal(0, Float(Unit, Data + "/sum-nominal-capital"));
        }
    }
}
