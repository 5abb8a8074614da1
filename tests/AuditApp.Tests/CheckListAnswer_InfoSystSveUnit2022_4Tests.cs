/*
 * Tests IsDisabledRow of the 2022_4 information-system checklist answer against a storage unit
 * built in memory. NewStorageUnit places a nine-row checklist grid, with answer and menu columns,
 * under root/years/current/company-description/information-system. Locked then asks about
 * statements 1 to 9 in turn, always passing the same AnswerStr and UpdateIndex. So after the loop
 * those two hold what the last call that wrote them left. The tests check which statements a given
 * answer chain locks, what the menu flag does, and what happens when the form is missing.
 */
using System.Collections.Generic;
using AuditStorageUnit;
using CheckListAnswer_InfoSystSveUnit2022_4;
using MvModelUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class CheckListAnswer_InfoSystSveUnit2022_4Tests
    {
        const int Statements = 9;

        // A storage unit whose current year (/root/years[1]) holds the information system form with its
        // checklist: one answer and one menu cell per statement.
        static TAuditStorageUnit NewStorageUnit(string[] Answers, int MenuStatement = 0)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            TMd Root = new TMd("root");
            TMd Years = Root.AddModel(new TMd("years"), false);
            TMd Description = Years.AddModel(new TMd("current"), false).AddModel(new TMd("company-description"), false);
            Years.AddModel(new TMd("previous"), false);
            TGridMd Grid = (TGridMd)Description.AddModel(new TMd("information-system"), false).AddModel(new TGridMd("checklist"), false);
            Grid.AddModel(new TColMd("answer", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("menu", new TBoolMd("", false, true)), false);
            for (int I = 0; I < Statements; I++)
            {
                // Statements with no given answer keep an empty answer string.
                Grid.AddRow();
                ((TStrMd)Grid.GetCell(0, I)).Value = I < Answers.Length ? Answers[I] : "";
            }
            // MenuStatement counts from 1 and sets the menu cell of grid row MenuStatement - 1.
            // The default 0 leaves every menu cell false.
            if (MenuStatement > 0)
                ((TBoolMd)Grid.GetCell(1, MenuStatement - 1)).Value = true;
            Unit.ModelManager.Model = Root;
            return Unit;
        }

        // The statements (rows, counted from 1) closed to input.
        static List<int> Locked(TAuditStorageUnit Unit, out string AnswerStr, out int UpdateIndex)
        {
            TChLiAnswer_InfoSysSve2022_4 Answer = new TChLiAnswer_InfoSysSve2022_4();
            List<int> Result = new List<int>();
            AnswerStr = null;
            UpdateIndex = 0;
            // AnswerStr and UpdateIndex are passed by ref on every call, so the asserts check the
            // combined result of all nine calls, not one statement's.
            for (int Row = 1; Row <= Statements; Row++)
                if (Answer.IsDisabledRow(Unit, Row, ref AnswerStr, ref UpdateIndex))
                    Result.Add(Row);
            return Result;
        }

        [Fact]
        public void IsDisabledRow_NoAnswers_OpensStatementOneAndAsksForIt()
        {
            List<int> L = Locked(NewStorageUnit(new string[0]), out string AnswerStr, out int UpdateIndex);

            // With no answers only statement 1 is open. The prompt asks for statement 1 before 2,
            // with UpdateIndex 2.
            Assert.Equal(new[] { 2, 3, 4, 5, 6, 7, 8, 9 }, L);
            Assert.Equal(2, UpdateIndex);
            Assert.Equal("<i>Påstående</i> 1 skall besvaras före 2", AnswerStr);
        }

        [Fact]
        public void IsDisabledRow_FollowsTheAnswerChain()
        {
            string AnswerStr;
            int UpdateIndex;

            // Answering "no" to statement 1 keeps 2 to 9 locked and yields a documentation text
            // with UpdateIndex 1.
            Assert.Equal(new[] { 2, 3, 4, 5, 6, 7, 8, 9 }, Locked(NewStorageUnit(new[] { "no" }), out AnswerStr, out UpdateIndex));
            Assert.Equal(1, UpdateIndex);
            Assert.StartsWith("<b>Dokumentation:</b> Ingen", AnswerStr);

            // Three yes answers and a no on statement 4 leave 1 to 4 and 7 open, with UpdateIndex
            // 7.
            Assert.Equal(new[] { 5, 6, 8, 9 }, Locked(NewStorageUnit(new[] { "yes", "yes", "yes", "no" }), out AnswerStr, out UpdateIndex));
            Assert.Equal(7, UpdateIndex);

            // Also answering 7 and 8 opens statement 9, with UpdateIndex 9.
            Assert.Equal(new[] { 5, 6 }, Locked(NewStorageUnit(new[] { "yes", "yes", "yes", "no", "", "", "yes", "yes" }), out AnswerStr, out UpdateIndex));
            Assert.Equal(9, UpdateIndex);

            // This chain opens 1 to 6, locks 7 to 9 and ends with the full IT-control text and
            // UpdateIndex 11.
            Assert.Equal(new[] { 7, 8, 9 }, Locked(NewStorageUnit(new[] { "yes", "no", "yes", "yes", "no", "no" }), out AnswerStr, out UpdateIndex));
            Assert.Equal(11, UpdateIndex);
            Assert.Contains("IT-kontroller dokumenteras och testas fullt ut", AnswerStr);
        }

        [Fact]
        public void IsDisabledRow_MenuLocksItsStatement()
        {
            string[] Open = { "yes", "no", "yes", "yes", "no", "no" };

            // With the chain that opens 1 to 6, a menu flag on statement 3 or statement 1 locks
            // just that statement besides 7 to 9.
            Assert.Equal(new[] { 3, 7, 8, 9 }, Locked(NewStorageUnit(Open, 3), out _, out _));
            Assert.Equal(new[] { 1, 7, 8, 9 }, Locked(NewStorageUnit(Open, 1), out _, out _));
        }

        [Fact]
        public void IsDisabledRow_WithoutTheForm_LocksEveryStatement()
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            // A root with no years holds no form: all nine statements lock, UpdateIndex is -1 and
            // the text is "Provide answer".
            Unit.ModelManager.Model = new TMd("root");

            List<int> L = Locked(Unit, out string AnswerStr, out int UpdateIndex);

            Assert.Equal(Statements, L.Count);
            Assert.Equal(-1, UpdateIndex);
            Assert.Equal("Provide answer", AnswerStr);
        }
    }
}
