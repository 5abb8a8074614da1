/*
 * A content presenter that picks its own Content from two candidates by item type: RootItemContent
 * for root items, ItemContent for sub-items, and nothing for any other type. Each of the three
 * properties calls UpdateContent when it changes, so the choice is redone whichever input moves.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.Accordion
{
    public class ExpandButtonContentPresenter : ContentPresenter
    {
        public static readonly DependencyProperty ItemTypeProperty;
        public static readonly DependencyProperty ItemContentProperty;
        public static readonly DependencyProperty RootItemContentProperty;

        static ExpandButtonContentPresenter()
        {
            DependencyPropertyRegistrator<ExpandButtonContentPresenter>.New()
                .Register(x => x.ItemType, out ItemTypeProperty, AccordionItemType.RootItem, (d, e) => d.UpdateContent())
                .Register(x => x.ItemContent, out ItemContentProperty, null, (d, e) => d.UpdateContent())
                .Register(x => x.RootItemContent, out RootItemContentProperty, null, (d, e) => d.UpdateContent())
                .OverrideDefaultStyleKey();
        }

        /// <summary>
        /// Runs only from change callbacks, so while all three keep their defaults Content is left
        /// unset, and a directly assigned Content lasts only until the next input change. Example:
        /// with ItemContent A and RootItemContent B, type SubItem shows A, and switching to
        /// RootItem shows B.
        /// </summary>
        void UpdateContent()
        {
            switch (ItemType)
            {
                case AccordionItemType.RootItem:
                    Content = RootItemContent;
                    break;
                case AccordionItemType.SubItem:
                    Content = ItemContent;
                    break;
                default:
                    Content = null;
                    break;
            }
        }

        public AccordionItemType ItemType
        {
            get { return (AccordionItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }
        public object ItemContent
        {
            get { return GetValue(ItemContentProperty); }
            set { SetValue(ItemContentProperty, value); }
        }
        public object RootItemContent
        {
            get { return GetValue(RootItemContentProperty); }
            set { SetValue(RootItemContentProperty, value); }
        }
    }
}
