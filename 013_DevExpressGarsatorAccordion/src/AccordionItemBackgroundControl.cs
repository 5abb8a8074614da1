/*
 * A content control whose only behaviour is to expose an accordion item's state and type as
 * dependency properties, which a style or template applied to it can read to choose a background.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.Accordion
{
    public class AccordionItemBackgroundControl : ContentControl
    {
        public static readonly DependencyProperty ItemStateProperty;
        public static readonly DependencyProperty ItemTypeProperty;

        /// <summary>
        /// Runs once for the type before first use; the chain registers both properties with
        /// Default and RootItem as their defaults and ends with OverrideDefaultStyleKey.
        /// </summary>
        static AccordionItemBackgroundControl()
        {
            DependencyPropertyRegistrator<AccordionItemBackgroundControl>.New()
                .Register(x => x.ItemState, out ItemStateProperty, AccordionItemState.Default)
                .Register(x => x.ItemType, out ItemTypeProperty, AccordionItemType.RootItem)
                .OverrideDefaultStyleKey();
        }

        public AccordionItemState ItemState
        {
            get { return (AccordionItemState)GetValue(ItemStateProperty); }
            set { SetValue(ItemStateProperty, value); }
        }
        public AccordionItemType ItemType
        {
            get { return (AccordionItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }
    }
}
