/*
 * Base view model for an accordion side bar: subclasses supply the items, which are fixed at
 * construction in a read-only list, and the base constructor creates the AccordionBar view.
 */
using System.Collections.ObjectModel;
using Unity;

namespace AlriVik.Frame.Controls.Page
{
    public abstract class AccordionBarViewModel : Frame.ViewModel.AViewModel
    {

        protected AccordionItem selectedItem;
        public abstract AccordionItem[] CreateItems();

        public AccordionBarViewModel(IUnityContainer Container):base(Container)
        {
            // CreateItems is called from the base constructor, so an override runs before the
            // subclass's own constructor body and cannot use fields set there.
            this.AccordionItems = new ReadOnlyCollection<AccordionItem>(this.CreateItems());
            this.View = new AccordionBar();
        }

        public ReadOnlyCollection<AccordionItem> AccordionItems { get; private set; }

        public virtual AccordionItem SelectedItem
        {
            get
            {
               return this.selectedItem;
            }
            // Stores the value without raising a change notification; overrides may add one.
            set
            {
                this.selectedItem = value;
            }
        }
    }
}
