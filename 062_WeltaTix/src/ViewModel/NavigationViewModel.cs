using System.Collections.ObjectModel;
using AuditMvModelUnit;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace WeltaTix.ViewModel
{
    /// <summary>
    /// View model of the navigation panel: the open document's navigation tree (its top items) and the item active in it.
    /// Activating a form item opens its form's data and shows the form in the main form's view manager; the default page
    /// is the tree's first form item. The start registers it as the units' navigation view.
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
        /// Shows the item: a form item opens its form's data and the form is shown (read only when the item or the file
        /// is); another item runs its own action.
        /// </summary>
        public void Activate(TItemMd item)
        {
            activeItem = item;
            NotifyPropertyChanged("ActiveItem");
            if (item == null)
                return;
            item.Execute();
            TMvFormItemMd formItem = item as TMvFormItemMd;
            AuditAppUnit.TAuditApp app = AuditAppUnit.Units.AuditAppUnit.AuditApp;
            AuditStorageUnit.TAuditStorageUnit document = app != null ? app.ActiveStorageUnit : null;
            MvMainFormUnit.TMvMainForm mainForm = AuditAppUnit.Units.AuditAppUnit.NewMainForm;
            if (formItem == null || document == null || mainForm == null || mainForm.ViewManager == null)
                return;
            TAuditMvModelManager manager = (TAuditMvModelManager)document.StorageUnit.InsertModelManager(typeof(TAuditMvModelManager));
            AuditMvViewUnit.TAuditMvViewOptions options = new AuditMvViewUnit.TAuditMvViewOptions();
            options.ReadOnly = formItem.ReadOnly || document.UserHasLockedFile;
            mainForm.ViewManager.ShowView(manager.GetModel(formItem.GetMvAddress()), options);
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
