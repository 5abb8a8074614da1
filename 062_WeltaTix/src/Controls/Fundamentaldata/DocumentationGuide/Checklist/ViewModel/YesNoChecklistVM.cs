/*
 * Builds the yes/no checklist from the model's "checklist" grid. For each row of the "question"
 * column, it creates an item whose caption is the question text and whose model is the matching
 * cell of the "answer" column. The answer column must have at least as many rows as the question
 * column. CheckedState is left at its default value.
 */
using System.Collections.ObjectModel;
using MvModelUnit;
using WeltaTix.Controls.Fundamentaldata.DocumentationGuide.Checklist.Model;
using WeltaTix.Model;
using WeltaTix.ViewModel;

namespace WeltaTix.Controls.Fundamentaldata.DocumentationGuide.Checklist.ViewModel
{
    public class YesNoChecklistVM : ViewModelBase
    {
        public YesNoChecklistVM(TMdBase modelBase)
        {
            ModelBase = modelBase;
            ChecklistItems = new ObservableCollection<YesNoChecklistItem>();

            // The grid and both columns are looked up by address; the as casts give null when a
            // model has a different type.
            TGridMd grid = this.Model.GetModelWithAddress("checklist") as TGridMd;
            TColMd question = grid.GetModelWithAddress("question") as TColMd;
            TColMd answer = grid.GetModelWithAddress("answer") as TColMd;

            for (int row = 0; row < question.RowCount(); row++)
            {
                string content = question.GetModel(row).ValueAsString();
                TMd AnswerMd = answer.GetModel(row);
                YesNoChecklistItem item = new YesNoChecklistItem
                {
                   Caption       = content, 
                   Model         = AnswerMd as TStrMd
               };

                ChecklistItems.Add(item);
            }
        }

        public ObservableCollection<YesNoChecklistItem> ChecklistItems { get; set; }
    }
}
