/*
 * Tests IsDisabledRow of the Swedish documentation-guide checklist answer on a model built in
 * memory. Each call reports whether the asked row is closed to input. Through its ref arguments it
 * also returns a conclusion or prompt text and an UpdateIndex. The tests vary the yes/no answers
 * to check the order in which rows open and how the conclusion changes.
 */
using CheckListAnswer_DocGuideSveUnit;
using MvDocumentationGuideUnit;
using MvModelUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class CheckListAnswer_DocGuideSveUnitTests
    {
        /// <summary>
        /// Grid rows that get no answer from the test are left as empty strings.
        /// </summary>
        const int Rows = 14;

        // The documentation guide form with its checklist: one answer and one menu cell per statement.
        static TChLiAnswer_DocGuideSve NewAnswer(params string[] Answers)
        {
            TMvDocumentationGuideModel Model = new TMvDocumentationGuideModel("documentation-guide");
            TGridMd Grid = (TGridMd)Model.AddModel(new TGridMd("checklist"), false);
            Grid.AddModel(new TColMd("answer", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("menu", new TBoolMd("", false, true)), false);
            for (int I = 0; I < Rows; I++)
            {
                Grid.AddRow();
                ((TStrMd)Grid.GetCell(0, I)).Value = I < Answers.Length ? Answers[I] : "";
            }
            // The answer object gets its model through DocumentationGuideModel, so Answer passes
            // null as the first argument of IsDisabledRow.
            return new TChLiAnswer_DocGuideSve { DocumentationGuideModel = Model };
        }

        /// <summary>
        /// Asks about one row with a null answer text and UpdateIndex 0. It returns the text
        /// IsDisabledRow wrote, and hands back the lock flag and index through the out arguments.
        /// </summary>
        static string Answer(TChLiAnswer_DocGuideSve A, int Row, out bool Locked, out int UpdateIndex)
        {
            string AnswerStr = null;
            UpdateIndex = 0;
            Locked = A.IsDisabledRow(null, Row, ref AnswerStr, ref UpdateIndex);
            return AnswerStr;
        }

        static string[] AllYes()
        {
            // Thirteen answers of "yes". The fourteenth grid row stays empty.
            string[] R = new string[13];
            for (int I = 0; I < R.Length; I++)
                R[I] = "yes";
            return R;
        }

        [Fact]
        public void IsDisabledRow_AllStatementsTrue_AllowsTheStandard()
        {
            string Text = Answer(NewAnswer(AllYes()), 13, out bool Locked, out int UpdateIndex);

            Assert.False(Locked);
            // With all thirteen statements true, row 13 is open, UpdateIndex is 16 and the text
            // allows the standard.
            Assert.Equal(16, UpdateIndex);
            Assert.Equal("<b>Dokumentation:</b> ISA för LCE kan användas som revisionsstandard för detta uppdrag.", Text);
        }

        [Fact]
        public void IsDisabledRow_OpensRowsInTheOrderOfTheAnswers()
        {
            bool Locked;
            int UpdateIndex;

            // A first answer of "no" locks row 2. UpdateIndex becomes 1, with the text that the
            // standard cannot be used.
            Assert.Contains("kan inte användas", Answer(NewAnswer("no"), 2, out Locked, out UpdateIndex));
            Assert.True(Locked);
            Assert.Equal(1, UpdateIndex);

            // With yes, no, yes, row 4 is open and asks for statement 4 before 5, while row 5
            // stays locked.
            Assert.Equal("<i>Påstående</i> 4 ska besvaras före 5", Answer(NewAnswer("yes", "no", "yes"), 4, out Locked, out UpdateIndex));
            Assert.False(Locked);
            Answer(NewAnswer("yes", "no", "yes"), 5, out Locked, out UpdateIndex);
            Assert.True(Locked);
        }

        [Fact]
        public void IsDisabledRow_AQualitativeStatementFalse_ChangesTheConclusion()
        {
            string[] Answers = AllYes();
            // The third statement is false.
            Answers[2] = "no";

            Assert.Contains("INTE är uppfyllda", Answer(NewAnswer(Answers), 1, out _, out _));
            // Making the thirteenth statement false as well switches the text to the quantitative
            // limits, with UpdateIndex 15.
            Answers[12] = "no";
            Assert.Contains("kvantitativa gränsvärdena", Answer(NewAnswer(Answers), 1, out _, out int UpdateIndex));
            Assert.Equal(15, UpdateIndex);
        }
    }
}
