using System.Collections.ObjectModel;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace WeltaTix.ViewModel
{
    /// <summary>
    /// View model of the navigation panel: the open document's navigation tree (its top items) and the item active in it.
    /// Activating an item runs it (a form item shows its form in the main form's view manager); the default page is the
    /// tree's first form item. The start registers it as the units' navigation view.
    /// </summary>
    public class NavigationViewModel : ViewModelBase, NavigationViewInterface.INavigationView
    {
        private TItemMd activeItem;

        /// <summary>The top items of the open document's navigation tree.</summary>
        public ObservableCollection<TItemMd> Items { get; } = new ObservableCollection<TItemMd>();

        public TMd ActiveItem
        {
            get { return activeItem; }
        }

        /// <summary>
        /// Makes the item the active one and runs it: a form item opens its form's data and the form is shown; another
        /// item runs its own action.
        /// </summary>
        public void Activate(TItemMd item)
        {
            activeItem = item;
            NotifyPropertyChanged("ActiveItem");
            if (item != null)
                item.Execute();
        }

        /// <summary>Shows the open document's tree from its top and activates its first form item (none without a document).</summary>
        public void SetDefaultPage()
        {
            Items.Clear();
            AuditAppUnit.TAuditApp app = AuditAppUnit.Units.AuditAppUnit.AuditApp;
            AuditStorageUnit.TAuditStorageUnit document = app != null ? app.ActiveStorageUnit : null;
            TItemMd root = document != null ? document.GetTreeModel(false) : null;
            if (root == null)
            {
                Activate(null);
                return;
            }
            for (int i = 0; i < root.ModelCount(); i++)
                if (root.GetModel(i) is TItemMd)
                    Items.Add((TItemMd)root.GetModel(i));
            Activate(FirstFormItem(root));
        }

        static TMvFormItemMd FirstFormItem(TMd item)
        {
            for (int i = 0; i < item.ModelCount(); i++)
            {
                TMd child = item.GetModel(i);
                TMvFormItemMd result = child as TMvFormItemMd ?? FirstFormItem(child);
                if (result != null)
                    return result;
            }
            return null;
        }
    }
}
