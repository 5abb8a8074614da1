/*
 * Tests for the EndlessSort external function, called by name through the function manager, on the
 * rows of an endless table in a form loaded into the Delf engine. The constructor builds and loads
 * the package, creates the form, registers the standard functions and fills three rows. Dispose
 * unloads the package, and since xUnit makes a new instance for each test, each test starts from
 * the same three rows. Sort passes the table and a criteria list, and Column reads one field back
 * row by row.
 */
using System;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfAttributesUnit;
using DelfExternalFunctionUnit;
using DelfFormsUnit;
using DelfTypesUnit;
using StandardExternalFunctionsUnit;
using Xunit;
using DelfType = Cyvevia.Engines.Delf.Base.Type;

namespace AuditApp.Tests
{
    /// <summary>The form code's EndlessSort function (called by name through the function manager) on the rows of an endless table.</summary>
    public class EndlessSortTests : IDisposable
    {
        const string Pkg = "SortPkg";
        const int Root = 3;

        public EndlessSortTests()
        {
            // Form B1: page sid1 with the endless table E1 (fields Name: string, Count: int, Day: date).
            DomKnow Engine = new DomKnow(Pkg);
            Form F = new Form("B1", 5);
            int Page = F.add(new Group("sid1", Group.TagPage));
            int E1 = F.add(new Group("E1", Group.TagEndless), Page);
            F.add(new Attr("value", DelfType.typeString), F.add(new Group("Name", Group.TagField), E1));
            F.add(new Attr("value", DelfType.typeInt), F.add(new Group("Count", Group.TagField), E1));
            F.add(new Attr("value", DelfType.typeDate), F.add(new Group("Day", Group.TagField), E1));
            F.add(new Attr(Form.RowCountName, DelfType.typeInt), E1);
            Engine.addForm(F);
            EngineApi.LoadPackage(Engine);
            // Cells can only be written once the form instance exists; the assert stops the set-up
            // if it cannot be created.
            Assert.True(TDelfForms.CreateForm(Pkg, Root, "1", 1));
            // Registers the standard functions, EndlessSort among them, with the function manager.
            TDelfStandardExternalFunctions.AddFunctions();
            // The starting order by name is b, a, c.
            AddRow(0, "b", 2, new DateTime(2021, 3, 1));
            AddRow(1, "a", 3, new DateTime(2020, 5, 1));
            AddRow(2, "c", 2, new DateTime(2019, 1, 1));
        }

        public void Dispose()
        {
            EngineApi.UnloadPackage(Pkg);
        }

        static IDelfAddress Cell(int Row, string Field)
        {
            // The address of the value attribute of one field in one row of E1 on page sid1.
            return TDelfAddressFactory.New(Pkg, Root, "1", 1, "sid1", "", "E1", Row, Field, "value", true);
        }

        static void AddRow(int Row, string Name, int Count, DateTime Day)
        {
            TDelfAttributes.SetStringAttribute(Cell(Row, "Name"), Name);
            TDelfAttributes.SetIntAttribute(Cell(Row, "Count"), Count);
            TDelfAttributes.SetDateAttribute(Cell(Row, "Day"), Day);
        }

        static bool Sort(string Criteria)
        {
            TBinMsgArgObj Msg = new TBinMsgArgObj();
            Msg.BinPath = new TBinPathObj(Pkg, Root, 0, -1, 1, -1);
            // The parameters, in order, are an integer 1, the table name, and the encoded
            // criteria: a list of (column, ascending) pairs with 1-based column numbers in field
            // order.
            Msg.BinDataList.Add(new TBinParamObj(1, TBinParamObj.vtInteger));
            Msg.BinDataList.Add(new TBinParamObj("E1", TBinParamObj.vtString));
            Msg.BinDataList.Add(new TBinParamObj(Criteria, TBinParamObj.vtEncoded));
            TDelfExternalParamAndResult P = new TDelfExternalParamAndResult(Msg);
            // Execute reports that the function was found and run; the sort's own outcome comes
            // back as the boolean result.
            Assert.True(TDelfExternalFunctionManager.GetInstance().Execute("EndlessSort", P));
            return P.Result.AsBoolean;
        }

        static string Column(string Field)
        {
            string[] Result = new string[3];
            for (int Row = 0; Row < 3; Row++)
                Result[Row] = TDelfAttributes.GetAllTypesAttribute(Cell(Row, Field), true);
            return string.Join(",", Result);
        }

        [Fact]
        public void Rows_are_sorted_by_a_column_and_each_row_keeps_its_values_and_a_later_criterion_decides_ties()
        {
            // Column 1 is Name, sorted ascending; rows move whole, so Count and Day follow their
            // names.
            Assert.True(Sort("[(\"1\",\"true\")]"));
            Assert.Equal("a,b,c", Column("Name"));
            Assert.Equal("3,2,2", Column("Count"));
            Assert.Equal("2020-05-01,2021-03-01,2019-01-01", Column("Day"));

            // Count descending, then the date ascending: the two rows of count 2 are ordered by their day.
            Assert.True(Sort("[(\"2\",\"false\"),(\"3\",\"true\")]"));
            // The counts are a 3, b 2, c 2. Descending puts a first, and the tie between b
            // (2021-03-01) and c (2019-01-01) goes to the earlier day, c.
            Assert.Equal("a,c,b", Column("Name"));
        }

        [Fact]
        public void A_column_below_one_or_other_parameters_leave_the_table_as_it_is()
        {
            // Column 0 is below the first column: the result is false and the rows stay b, a, c.
            Assert.False(Sort("[(\"0\",\"true\")]"));
            Assert.Equal("b,a,c", Column("Name"));
            TBinMsgArgObj Msg = new TBinMsgArgObj();
            Msg.BinPath = new TBinPathObj(Pkg, Root, 0, -1, 1, -1);
            Msg.BinDataList.Add(new TBinParamObj("E1", TBinParamObj.vtString));
            TDelfExternalParamAndResult P = new TDelfExternalParamAndResult(Msg);
            // With only the table name passed, the function still runs but returns false.
            Assert.True(TDelfExternalFunctionManager.GetInstance().Execute("EndlessSort", P));
            Assert.False(P.Result.AsBoolean);
        }
    }
}
