/*
 * Holds the formula editor's state, including the target name, the formula, the operator buttons
 * and the item picker view. It inserts text into the page's memo editor at the caret.
 */
using System.Collections.Generic;
using System.Windows;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using DevExpress.Xpf.Editors;
using AlriVik.Frame.EditForm;
using Unity;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Components.FetchFee
{
    public class FeeExpressionEditorPageViewModel : PageViewModel
    {
        public IEnumerable<IDialogCommand> SymbolButtons { get; set; } = new IDialogCommand[] { };

        public FeeExpressionEditorPageViewModel(IUnityContainer Container) : base(Container)
        {
        }
        private string _ResultName = "";
        public string ResultName
        {
            // The label adds the equals sign on read, so setting "X" shows "X=", while the stored
            // name stays "X".
            get { return _ResultName + "="; }
            set { SetProperty(ref _ResultName, value); }
        }
        public string Formula { get; set; }
        public FrameworkElement SourceView { get; set; }
        public FeeExpressionEditorPage Page => View as FeeExpressionEditorPage;
        public TextEdit memoExEdit1 => Page.memoExEdit1;
        public void AppendSormula(string str)
        {
            // A null text becomes "" so that Insert below can run.
            this.memoExEdit1.Text = string.IsNullOrEmpty(this.memoExEdit1.Text) ? "" : this.memoExEdit1.Text;
            var selectedIndex = memoExEdit1.SelectionStart;
            // Inserts at the caret without replacing any selection: text "A+B" with caret 2 and
            // str "C" gives "A+CB" with the caret then at 3.
            this.memoExEdit1.Text = this.memoExEdit1.Text.Insert(memoExEdit1.SelectionStart, str);
            memoExEdit1.Focus();
            memoExEdit1.SelectionStart = selectedIndex + str.Length;
            memoExEdit1.SelectionLength = 0;
        }
    }
}
