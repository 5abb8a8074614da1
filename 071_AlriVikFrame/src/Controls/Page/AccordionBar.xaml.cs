/*
 * A user control that wraps a DevExpress accordion and reports its selection changes and mouse
 * clicks through two command properties. The constructor binds both command properties to
 * properties of the same name on the DataContext. It then hooks the accordion's
 * SelectedItemChanged and MouseUp events so that each one runs its command with an AccordionItem.
 * IsExpanded is a separate bool dependency property that defaults to false.
 */
using DevExpress.Xpf.Accordion;
using Prism.Commands;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace AlriVik.Frame.Controls.Page
{
    /// <summary>
    /// AccordionBar.xaml 的交互逻辑
    /// </summary>
    public partial class AccordionBar : UserControl
    {
        /// <summary>
        /// 当前的手风琴页面是否展开
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }
        /// <summary>
        /// IsExpanded的依赖属性
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
                DependencyProperty.Register("IsExpanded", typeof(bool), typeof(AccordionBar), new PropertyMetadata(false));

        public DelegateCommand<AccordionItem> SelectedItemChangedCommand
        {
            get { return (DelegateCommand<AccordionItem>)GetValue(SelectedItemChangedCommandProperty); }
            set { SetValue(SelectedItemChangedCommandProperty, value); }
        }
        public static readonly DependencyProperty SelectedItemChangedCommandProperty =
            DependencyProperty.Register("SelectedItemChangedCommand", typeof(DelegateCommand<AccordionItem>), typeof(AccordionBar), new PropertyMetadata(null));
        public DelegateCommand<AccordionItem> AccordionItemClickCommand
        {
            get { return (DelegateCommand<AccordionItem>)GetValue(AccordionItemClickCommandProperty); }
            set { SetValue(AccordionItemClickCommandProperty, value); }
        }
        public static readonly DependencyProperty AccordionItemClickCommandProperty =
            DependencyProperty.Register("AccordionItemClickCommand", typeof(DelegateCommand<AccordionItem>), typeof(AccordionBar), new PropertyMetadata(null));
        public AccordionBar()
        {
            InitializeComponent();
            // A Binding with no source resolves against the DataContext, so the view model's
            // command is picked up again whenever the DataContext changes; setting the property
            // locally would replace this binding.
            this.SetBinding(SelectedItemChangedCommandProperty, new Binding("SelectedItemChangedCommand"));
            this.SetBinding(AccordionItemClickCommandProperty, new Binding("AccordionItemClickCommand"));
            // If the new item is not an AccordionItem, the cast yields null and the command
            // receives null; if no command is bound, nothing runs.
            this.accordion.SelectedItemChanged += (s, e) => { this.SelectedItemChangedCommand?.Execute(e.NewItem as AccordionItem); };
            // The command is given whatever item is selected when the mouse button is released, so
            // a click on the current selection runs it again with the same item.
            this.accordion.MouseUp += (s, e) => { this.AccordionItemClickCommand?.Execute(this.accordion.SelectedItem as AccordionItem); };
          
        }
    }
}
