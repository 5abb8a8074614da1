using System.Collections.ObjectModel;
using PrintTreeUnit;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.PrintDlg
{
    /// <summary>
    /// A node of the print dialog's tree as the dialog shows it: the print tree node's caption, whether it is printed
    /// (checked: one copy, unchecked: none; a headline checks or unchecks all under it), its settings and the nodes under it.
    /// </summary>
    public class PrintNode : ViewModelBase
    {
        public PrintNode(PrintNode parent, TPrintNode node)
        {
            Parent = parent;
            Node = node;
            Children = new ObservableCollection<PrintNode>();
            if (node != null)
                foreach (TPrintNode child in node)
                    Children.Add(new PrintNode(this, child));
        }

        public PrintNode Parent { get; private set; }

        public TPrintNode Node { get; private set; }

        public ObservableCollection<PrintNode> Children { get; private set; }

        public string Caption
        {
            get { return Node == null ? "" : Node.Caption; }
        }

        public string SettingsString
        {
            get { return Node == null ? "" : Node.SettingsString; }
        }

        public bool IsChecked
        {
            get { return Node != null && (Node.IsHeadline ? Node.AnyPrintoutSelected() : Node.NumberOfPrintOuts > 0); }
            set
            {
                if (Node == null)
                    return;
                Node.SelectAll(value ? 1 : 0);
                Refresh();
                for (PrintNode parent = Parent; parent != null; parent = parent.Parent)
                    parent.NotifyPropertyChanged("IsChecked");
            }
        }

        void Refresh()
        {
            NotifyPropertyChanged("IsChecked");
            foreach (PrintNode child in Children)
                child.Refresh();
        }
    }
}
