using AuditStorageUnit;
using CheckListAnswer_InfoSystSveUnit2022_4;
using MvModelUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class CheckListAnswer_InfoSystSveUnit2022_4Tests
    {
        const int Rows = 9;

        // A storage unit whose current year (/root/years[1]) holds the information system form with its
        // checklist: one answer and one menu cell per statement.
        static TAuditStorageUnit NewStorageUnit(string[] Answers, int MenuRow = -1)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            TMd Root = new TMd("root");
            TMd Years = Root.AddModel(new TMd("years"), false);
            Years.AddModel(new TMd("previous"), false);
            TMd Description = Years.AddModel(new TMd("current"), false).AddModel(new TMd("company-description"), false);
            TGridMd Grid = (TGridMd)Description.AddModel(new TMd("information-system"), false).AddModel(new TGridMd("checklist"), false);
            Grid.AddModel(new TColMd("answer", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("menu", new TBoolMd("", false, true)), false);
            for (int I = 0; I < Rows; I++)
            {
                Grid.AddRow();
                ((TStrMd)Grid.GetCell(0, I)).Value = I < Answers.Length ? Answers[I] : "";
            }
            if (MenuRow >= 0)
                ((TBoolMd)Grid.GetCell(1, MenuRow)).Value = true;
            Unit.ModelManager.Model = Root;
            return Unit;
        }

        static bool[] Locked(TAuditStorageUnit Unit, out string AnswerStr, out int UpdateIndex)
        {
            TChLiAnswer_InfoSysSve2022_4 Answer = new TChLiAnswer_InfoSysSve2022_4();
            bool[] Result = new bool[Rows];
            AnswerStr = null;
            UpdateIndex = 0;
            for (int Row = 0; Row < Rows; Row++)
                Result[Row] = Answer.IsDisabledRow(Unit, Row, ref AnswerStr, ref UpdateIndex);
            return Result;
        }

        [Fact]
        public void IsDisabledRow_NoAnswers_OpensTheFirstStatementsAndAsksForStatementOne()
        {
            bool[] L = Locked(NewStorageUnit(new string[0]), out string AnswerStr, out int UpdateIndex);

            Assert.Equal(new[] { false, false, true, true, true, true, true, true, true }, L);
            Assert.Equal(2, UpdateIndex);
            Assert.Equal("<i>Påstående</i> 1 skall besvaras före 2", AnswerStr);
        }

        [Fact]
        public void IsDisabledRow_FollowsTheAnswerChain()
        {
            string AnswerStr;
            int UpdateIndex;

            Locked(NewStorageUnit(new[] { "no" }), out AnswerStr, out UpdateIndex);
            Assert.Equal(1, UpdateIndex);
            Assert.StartsWith("<b>Dokumentation:</b> Ingen", AnswerStr);

            bool[] L = Locked(NewStorageUnit(new[] { "yes", "yes", "yes", "no" }), out AnswerStr, out UpdateIndex);
            Assert.Equal(new[] { false, false, false, false, false, true, true, false, true }, L);
            Assert.Equal(7, UpdateIndex);

            L = Locked(NewStorageUnit(new[] { "yes", "yes", "yes", "no", "", "", "yes", "yes" }), out AnswerStr, out UpdateIndex);
            Assert.Equal(new[] { false, false, false, false, false, true, true, false, false }, L);
            Assert.Equal(9, UpdateIndex);

            L = Locked(NewStorageUnit(new[] { "yes", "no", "yes", "yes", "no", "no" }), out AnswerStr, out UpdateIndex);
            Assert.Equal(new[] { false, false, false, false, false, false, false, true, true }, L);
            Assert.Equal(11, UpdateIndex);
            Assert.Contains("IT-kontroller dokumenteras och testas fullt ut", AnswerStr);
        }

        [Fact]
        public void IsDisabledRow_MenuLocksARowExceptTheFirst()
        {
            string[] Open = { "yes", "no", "yes", "yes", "no", "no" };

            Assert.True(Locked(NewStorageUnit(Open, 3), out _, out _)[3]);
            Assert.False(Locked(NewStorageUnit(Open, 0), out _, out _)[0]);
        }

        [Fact]
        public void IsDisabledRow_WithoutTheForm_LocksEveryRow()
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");

            bool[] L = Locked(Unit, out string AnswerStr, out int UpdateIndex);

            Assert.All(L, Assert.True);
            Assert.Equal(-1, UpdateIndex);
            Assert.Equal("Provide answer", AnswerStr);
        }
    }
}
