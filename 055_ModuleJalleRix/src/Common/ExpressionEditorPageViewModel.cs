/*
 * Backs an expression editor page whose symbol commands type operator text into the page's memo
 * editor at the caret through AppendSormula, while the final "清空" command empties both the editor
 * and the _Formula field. SymbolButtonsAppend adds more commands just before that clear button.
 * The editor is reached through View cast to ExpressionEditorPage, so the view must be attached
 * before any command runs.
 */
using ZALRIZA.AppBase.FrameCore;
using DevExpress.Xpf.Editors;
using System.Windows;
using AlriVik.Frame.EditForm;
using System.Collections.Generic;
using System;
using System.Windows.Controls;
using Unity;

namespace Module.JalleRix.Common
{
    /// <summary>
    /// 表达式编辑器页面ViewModel
    /// </summary>
    public class ExpressionEditorPageViewModel : PageViewModel
    {
        public ExpressionEditorPageViewModel(IUnityContainer Container) : base(Container)
        {

            #region SymbolButtonsAppend
            // Each caption can differ from the text it inserts: the command passes its Tag, so "÷"
            // inserts "/" and "(..)" inserts "()"; the clear command has no tag and does not call
            // AppendSormula.
            SymbolButtons = new List<IDialogCommand>() {
                  EditCommandFactor.CreateCommand("+",(i)=>{ AppendSormula(i.Tag.ToString());},null,"+")
                , EditCommandFactor.CreateCommand("-", (i) => { AppendSormula(i.Tag.ToString()); }, null, "-")
                , EditCommandFactor.CreateCommand("*", (i) => { AppendSormula(i.Tag.ToString()); },null, "*")
                , EditCommandFactor.CreateCommand("÷", (i) => { AppendSormula(i.Tag.ToString()); }, null, "/")
                , EditCommandFactor.CreateCommand("(..)", (i) => { AppendSormula(i.Tag.ToString()); }, null, "()")
                , EditCommandFactor.CreateCommand("清空", (i) => { _Formula =memoExEdit1.Text= "";}, null, null)
            };
            #endregion
        }
        public void SymbolButtonsAppend(string name, object tag, Action<string, TextEdit> action = null)
        {
            // Inserting at Count - 1 keeps the clear command last; with the six built-in commands
            // the first added one goes to index 5.
            SymbolButtons.Insert(SymbolButtons.Count - 1, EditCommandFactor.CreateCommand(name, (i) =>
            { AppendSormula(i.Tag.ToString(), action); }, null, tag));
        }
        /// <summary>
        /// 结果名称
        /// </summary>
        public string ResultName { get { return _ResultName + "="; } set { SetProperty(ref _ResultName, value); } }
        /// <summary>
        /// Stored without the "="; ResultName's getter appends it, so "Total" reads as "Total=" and
        /// null reads as "=".
        /// </summary>
        string _ResultName;
        /// <summary>
        /// 公式
        /// </summary>
        public string Formula { get { return _Formula; } set { SetProperty(ref _Formula, value); memoExEdit1.SelectedText = null; } }
        string _Formula;
        /// <summary>
        /// 计算符号组
        /// </summary>
        public List<IDialogCommand> SymbolButtons { get; set; }
        /// <summary>
        /// 其中的工程内容
        /// </summary>
        public FrameworkElement SourceView { get; set; }
        /// <summary>
        /// The "as" cast yields null for any other view, and memoExEdit1 then fails on
        /// Page.memoExEdit1.
        /// </summary>
        public ExpressionEditorPage Page { get { return View as ExpressionEditorPage; } }
        public TextEdit memoExEdit1 { get { return Page.memoExEdit1; } }

        #region Action
        public void AppendSormula(string str, Action<string, TextEdit> action = null)
        {
            // A null Text is turned into "" so the Insert below has a string to work on.
            memoExEdit1.Text = memoExEdit1.Text ?? "";
            // The caret is saved before Text is replaced, because replacing the text can move the
            // selection.
            var i = memoExEdit1.SelectionStart;
            memoExEdit1.Text = memoExEdit1.Text.Insert(memoExEdit1.SelectionStart, str);
            memoExEdit1.Focus();
            memoExEdit1.SelectionStart = i + str.Length;
            memoExEdit1.SelectionLength = 0;
            // For "()" the caret steps back one place to sit between the brackets: with "a+b" and
            // the caret at 1 the text becomes "a()+b", the caret moves to 3, then to 2.
            if (str == "()") memoExEdit1.SelectionStart -= 1;
            // The optional callback runs after the caret is placed and gets the inserted string
            // and the editor.
            action?.Invoke(str, memoExEdit1);
        }
        #endregion
    }
}
