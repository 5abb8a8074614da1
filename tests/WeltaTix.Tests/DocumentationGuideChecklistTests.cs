/*
 * Builds a form whose checklist grid has a question column, an answer column and three rows. It
 * then checks that YesNoChecklistVM, given the form through a TMdBase, makes one item per row.
 * Each item's caption is the question cell, and its model is that row's answer cell itself, not a
 * copy.
 */
using MvModelUnit;
using WeltaTix.Controls.Fundamentaldata.DocumentationGuide.Checklist.ViewModel;
using WeltaTix.Model;
using Xunit;

namespace WeltaTix.Tests
{
    public class DocumentationGuideChecklistTests
    {
        [Fact]
        public void TheChecklistShowsOneItemPerQuestionBoundToItsAnswerCell()
        {
            TMd Form = new TMd("documentation-guide");
            TGridMd Grid = (TGridMd)Form.AddModel(new TGridMd("checklist"), false);
            Grid.AddModel(new TColMd("question", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("answer", new TStrMd("", "")), false);
            string[] Questions = { "Is the entity small?", "Is the owner the manager?", "Are the risks low?" };
            for (int I = 0; I < Questions.Length; I++)
            {
                Grid.AddRow();
                ((TStrMd)Grid.GetCell(0, I)).Value = Questions[I];
                ((TStrMd)Grid.GetCell(1, I)).Value = I == 1 ? "yes" : "";
            }

            YesNoChecklistVM Vm = new YesNoChecklistVM(new TMdBase { Model = Form });

            Assert.Equal(Questions.Length, Vm.ChecklistItems.Count);
            for (int I = 0; I < Questions.Length; I++)
            {
                Assert.Equal(Questions[I], Vm.ChecklistItems[I].Caption);
                Assert.Same(Grid.GetCell(1, I), Vm.ChecklistItems[I].Model);
            }
            Assert.Equal("yes", Vm.ChecklistItems[1].Model.Value);
        }
    }
}
