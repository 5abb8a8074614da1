/*
 * Mirrors one AccordionItem as a plain DependencyObject that other code can treat as an
 * INavigationItem and a command source. The constructor binds nine of the wrapper's properties to
 * header or same-named properties on the item, with the item as the binding source, so the wrapper
 * follows the item's values as they change. Header is not bound but derived: each change of
 * Content, which mirrors the item's Header, rewrites it as text. ClearItemBindings detaches the
 * wrapper, and afterwards the explicit PeekFormTemplate returns null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Core;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Windows.Input;

namespace DevExpress.Xpf.Accordion {
    public class AccordionItemWrapper : DependencyObject, INavigationItem, INotifyPropertyChanged, ICommandSource {
        /// <summary>
        /// The mirrored item; set by the constructor and nulled only by ClearItemBindings, which is
        /// how the explicit PeekFormTemplate tells a detached wrapper.
        /// </summary>
        internal AccordionItem wrappedItem;
        public static readonly DependencyProperty HeaderProperty;
        public static readonly DependencyProperty ContentProperty;
        public static readonly DependencyProperty ContentTemplateProperty;
        public static readonly DependencyProperty ContentTemplateSelectorProperty;
        public static readonly DependencyProperty CommandProperty;
        public static readonly DependencyProperty CommandParameterProperty;
        public static readonly DependencyProperty CommandTargetProperty;
        public static readonly DependencyProperty DataContextProperty;
        public static readonly DependencyProperty PeekFormTemplateProperty;
        public static readonly DependencyProperty PeekFormTemplateSelectorProperty;

        /// <summary>
        /// Only Content gets a change callback, because Header is computed from it; the other
        /// properties just hold whatever their bindings deliver.
        /// </summary>
        static AccordionItemWrapper()
        {
            DependencyPropertyRegistrator<AccordionItemWrapper>.New()
                .Register(x => x.Header, out HeaderProperty, null)
                .Register(x => x.Content, out ContentProperty, null, d => d.OnContentChanged())
                .Register(x => x.ContentTemplate, out ContentTemplateProperty, null)
                .Register(x => x.ContentTemplateSelector, out ContentTemplateSelectorProperty, null)
                .Register(x => x.Command, out CommandProperty, null)
                .Register(x => x.CommandParameter, out CommandParameterProperty, null)
                .Register(x => x.CommandTarget, out CommandTargetProperty, null)
                .Register(x => x.DataContext, out DataContextProperty, null)
                .Register(x => x.PeekFormTemplate, out PeekFormTemplateProperty, null)
                .Register(x => x.PeekFormTemplateSelector, out PeekFormTemplateSelectorProperty, null);
        }
        /// <summary>
        /// The item must be stored before the bindings are built, because each binding takes
        /// wrappedItem as its Source at the moment it is created.
        /// </summary>
        public AccordionItemWrapper(AccordionItem item) {
            this.wrappedItem = item;
            SetupItemBindings();
        }
        /// <summary>
        /// Content and its template and selector track the item's Header, HeaderTemplate and
        /// HeaderTemplateSelector, so the item's header becomes the wrapper's content; the rest
        /// track item properties of the same name. DataContext here is the wrapper's own property,
        /// filled from the item rather than inherited.
        /// </summary>
        void SetupItemBindings() {
            SetItemBinding(ContentProperty, HeaderedItemsControl.HeaderProperty);
            SetItemBinding(ContentTemplateProperty, HeaderedItemsControl.HeaderTemplateProperty);
            SetItemBinding(ContentTemplateSelectorProperty, HeaderedItemsControl.HeaderTemplateSelectorProperty);
            SetItemBinding(CommandProperty, AccordionItem.CommandProperty);
            SetItemBinding(CommandParameterProperty, AccordionItem.CommandParameterProperty);
            SetItemBinding(CommandTargetProperty, AccordionItem.CommandTargetProperty);
            SetItemBinding(DataContextProperty, FrameworkElement.DataContextProperty);
            SetItemBinding(PeekFormTemplateProperty, AccordionItem.PeekFormTemplateProperty);
            SetItemBinding(PeekFormTemplateSelectorProperty, AccordionItem.PeekFormTemplateSelectorProperty);
        }
        /// <summary>
        /// Removing the bindings returns each property to its null default; Content going to null
        /// also fires OnContentChanged, leaving Header as an empty string if Content had a value.
        /// The bindings keep their own reference to the item, so clearing them, not just nulling
        /// the field, is what stops the wrapper following it.
        /// </summary>
        internal void ClearItemBindings() {
            ClearItemBinding(ContentProperty);
            ClearItemBinding(ContentTemplateProperty);
            ClearItemBinding(ContentTemplateSelectorProperty);
            ClearItemBinding(CommandProperty);
            ClearItemBinding(CommandParameterProperty);
            ClearItemBinding(CommandTargetProperty);
            ClearItemBinding(DataContextProperty);
            ClearItemBinding(PeekFormTemplateProperty);
            ClearItemBinding(PeekFormTemplateSelectorProperty);
            this.wrappedItem = null;
        }
        void OnContentChanged() {
            // A null Content gives an empty string rather than null; otherwise ToString is used,
            // so an item header of the integer 5 gives Content 5 and Header "5".
            Header = MayBe.Return(Content, x => x.ToString(), () => string.Empty);
        }
        void SetItemBinding(DependencyProperty property, DependencyProperty itemProperty) {
            // The path is the item property's registered name, such as "Header" for Content,
            // resolved against the item set as Source rather than against any data context.
            BindingOperations.SetBinding(this, property, new Binding(itemProperty.Name) { Source = wrappedItem });
        }
        void ClearItemBinding(DependencyProperty property) {
            BindingOperations.ClearBinding(this, property);
        }
        /// <summary>
        /// Unlike the public PeekFormTemplate, which holds only the item's raw bound value, this
        /// asks the item for its actual template and yields null once the wrapper has been cleared.
        /// </summary>
        DataTemplate INavigationItem.PeekFormTemplate {
            get {
                return MayBe.Return(wrappedItem, x => x.GetActualPeekFormTemplate(), () => null);
            }
        }
        #region INotifyPropertyChanged implementation
        /// <summary>
        /// Backing field for the explicitly implemented event; changes to the dependency properties
        /// do not raise it, only calls to RaisePropertyChanged do.
        /// </summary>
        event PropertyChangedEventHandler propertyChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }
        internal void RaisePropertyChanged(string propertyName) {
            if(propertyChanged != null) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        /// <summary>
        /// Looked up on every read through AccordionView.GetCurrentView with this wrapper as the
        /// argument; nothing is cached.
        /// </summary>
        protected AccordionView View { get { return AccordionView.GetCurrentView(this); } }
        public string Header {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        public object Content {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }
        public DataTemplate ContentTemplate {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }
        public DataTemplateSelector ContentTemplateSelector {
            get { return (DataTemplateSelector)GetValue(ContentTemplateSelectorProperty); }
            set { SetValue(ContentTemplateSelectorProperty, value); }
        }
        public ICommand Command {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        public object CommandParameter {
            get { return (object)GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
        public IInputElement CommandTarget {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }
        public object DataContext {
            get { return GetValue(DataContextProperty); }
            set { SetValue(DataContextProperty, value); }
        }
        public DataTemplate PeekFormTemplate {
            get { return (DataTemplate)GetValue(PeekFormTemplateProperty); }
            set { SetValue(PeekFormTemplateProperty, value); }
        }
        public DataTemplateSelector PeekFormTemplateSelector {
            get { return (DataTemplateSelector)GetValue(PeekFormTemplateSelectorProperty); }
            set { SetValue(PeekFormTemplateSelectorProperty, value); }
        }
    }
}
