/*
 * A toggle button that carries three extra dependency properties: accordion item state, item type
 * and a right-side flag. Each is registered once in the static constructor, and the CLR properties
 * below only read and write those registered values.
 */
namespace DevExpress.Xpf.Accordion {
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using DevExpress.Mvvm.UI.Native;
    public class AccordionExpandButton : ToggleButton {
        public static readonly DependencyProperty ItemStateProperty;
        public static readonly DependencyProperty ItemTypeProperty;
        public static readonly DependencyProperty IsRightExpandButtonProperty;
        static AccordionExpandButton() {
            // Each chained Register call fills its static field through out and sets its default:
            // Default for state, RootItem for type and false for the flag. The chain ends by
            // overriding the default style key for this type.
            DependencyPropertyRegistrator<AccordionExpandButton>.New().Register<AccordionItemState>(x => x.ItemState, out ItemStateProperty, AccordionItemState.Default, default(FrameworkPropertyMetadataOptions?)).Register<AccordionItemType>(x => x.ItemType, out ItemTypeProperty, AccordionItemType.RootItem, default(FrameworkPropertyMetadataOptions?)).Register<bool>(x => x.IsRightExpandButton, out IsRightExpandButtonProperty, false, default(FrameworkPropertyMetadataOptions?)).OverrideDefaultStyleKey();
        }
        /// <summary>
        /// Getters cast the stored object, so a value set through the field must be the registered
        /// type.
        /// </summary>
        public AccordionItemState ItemState {
            get { return (AccordionItemState)GetValue(ItemStateProperty); }
            set { SetValue(ItemStateProperty, value); }
        }
        public AccordionItemType ItemType {
            get { return (AccordionItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }
        public bool IsRightExpandButton {
            get { return (bool)GetValue(IsRightExpandButtonProperty); }
            set { SetValue(IsRightExpandButtonProperty, value); }
        }
    }
}
