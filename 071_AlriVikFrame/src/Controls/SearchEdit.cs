/*
 * Combo box search editor whose drop-down lists past search terms shared by all instances. Enter,
 * the search button or the clear button runs Execute, which fires the bound SerachCommand and then
 * records the current text at the top of the history.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace AlriVik.Frame.Controls
{
    /// <summary>
    /// SearchEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SearchEdit : ComboBoxEdit
    {
        /// <summary>
        /// Because the field is static, every SearchEdit lists the same history.
        /// </summary>
        static ObservableCollection<string> history = new ObservableCollection<string>();
        public SearchEdit()
        {
            InitializeComponent();
            SerachResText = "abc";
            this.ItemsSource = SearchEdit.history;
            this.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Return)
                {
                    Execute();
                }
            };
            btn_clear.Command = new Prism.Commands.DelegateCommand(() =>
            {
                // Clearing sets the value to null before executing, so the command runs with an
                // empty search and nothing is added to history.
                this.EditValue = null;
                Execute();
            });
            btn_search.Command = new Prism.Commands.DelegateCommand(() => Execute());

            this.EditValueChanging += (s, e) =>
             {
                 // btn_res shows only while the incoming value is non-empty text.
                 btn_res.Visibility = e.NewValue!=null && !string.IsNullOrEmpty(e.NewValue.ToString()) ? Visibility.Visible: Visibility.Collapsed;
             };
        }




        
        private void Execute()
        {
            // The command runs before history changes; with no bound command, only the history is
            // updated.
            this.SerachCommand?.Execute();
            // A term already in the list is neither added again nor moved to the front.
            if (this.EditValue != null && !SearchEdit.history.Contains(this.EditValue.ToString()))
            {
                SearchEdit.history.Insert(0, this.EditValue.ToString());
            }            
            // Example: 19 entries plus a new term make 20, and the last entry, the oldest, is
            // removed, leaving 19.
            if (SearchEdit.history.Count == 20)
            {
                SearchEdit.history.RemoveAt(19);
            }
        }

        public Prism.Commands.DelegateCommand SerachCommand
        {
            get { return (Prism.Commands.DelegateCommand)GetValue(SearchEdit.SerachCommandProperty); }
            set { SetValue(SearchEdit.SerachCommandProperty, value); }
        }

        public static readonly DependencyProperty SerachCommandProperty =
            DependencyProperty.Register("SerachCommand", typeof(Prism.Commands.DelegateCommand), typeof(ComboBoxEdit), new PropertyMetadata(null));

        public string SerachResText
        {
            get { return (string)GetValue(SearchEdit.SerachResTextProperty); }
            set { SetValue(SearchEdit.SerachResTextProperty, value); }
        }
        public static readonly DependencyProperty SerachResTextProperty =
            DependencyProperty.Register("SerachResText", typeof(string), typeof(ComboBoxEdit), new PropertyMetadata(null));





    }
}
