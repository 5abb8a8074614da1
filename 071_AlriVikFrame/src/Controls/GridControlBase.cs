/*
 * Base for the Card, Grid and Tree controls: a DevExpress GridControl that loads shared XAML into
 * itself, exposes command dependency properties bound by name to the data context and relays grid
 * events to those commands. The constructor loads the XAML first, then wires SelectedItemChanged
 * to CurrentItemChangedCommand and binds the update and add-row commands. Derived controls then
 * set a view and hook its events. GetPanelCaption supplies the IPanelInfo caption from the data
 * context.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Prism;
using Prism.Commands;
using Prism.Regions;
using System;
using System.IO.Packaging;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Navigation;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.Frame.Controls
{
    public partial class GridControlBase : DevExpress.Xpf.Grid.GridControl, IPanelInfo
    {
        /// <summary>
        /// Each command is a dependency property so it can be bound; a null command means the
        /// related event does nothing.
        /// </summary>
        public static readonly DependencyProperty UpdateCommandProperty = DependencyProperty.Register("UpdateCommand", typeof(ICommand), typeof(GridControl));
        public static readonly DependencyProperty AddRowCommandProperty = DependencyProperty.Register("AddRowCommand", typeof(ICommand), typeof(GridControl));
        public static readonly DependencyProperty CurrentItemCommandProperty = DependencyProperty.Register("CurrentItemChangedCommand", typeof(ICommand), typeof(GridControl), new PropertyMetadata(null));
        public static readonly DependencyProperty CurrentDoubleClickCommandProperty = DependencyProperty.Register("CurrentDoubleClickCommand", typeof(ICommand), typeof(GridControl));
        public static readonly DependencyProperty ValidateCellCommandProperty = DependencyProperty.Register("ValidateCellCommand", typeof(ICommand), typeof(GridControl));
        public static readonly DependencyProperty CopyCommandProperty = DependencyProperty.Register("CopyCommand", typeof(ICommand), typeof(GridControl));
        public static readonly DependencyProperty PastCommandProperty = DependencyProperty.Register("PastCommand", typeof(ICommand), typeof(GridControl));
        /// <summary>
        /// Created per instance; Grid and Tree add their Enter handler here and forward the view's
        /// key presses to it.
        /// </summary>
        public GridHotkeyMonitor HotkeyMonitor { get; set; } = new GridHotkeyMonitor();

        public GridControlBase()
        {
            // Applies the compiled XAML to this instance before any binding is set.
            this.LoadViewFromUri(this, "/AlriVik.Frame;component/controls/gridcontrolbase.xaml");
            this.SelectedItemChanged += (s, e) =>
            {
                CurrentItemChangedCommand?.Execute(e);
            };
            // The data context is inherited, so a view model only has to expose a property named
            // CurrentItemChangedCommand.
            this.SetBinding(CurrentItemCommandProperty, new Binding("CurrentItemChangedCommand"));
            // Copying rows also copies the column headers.
            this.ClipboardCopyMode = ClipboardCopyMode.IncludeHeader;
            this.SetBinding(UpdateCommandProperty, new Binding("UpdateCommand"));
            this.SetBinding(AddRowCommandProperty, new Binding("AddRowCommand"));
        }
        /// <summary>
        /// Reads the BAML resource at baseUri and loads it onto frameworkElement itself, rather
        /// than into a new object, by calling non-public WPF members through reflection. Any
        /// exception, such as a missing resource or an absent internal member, is caught and
        /// discarded. The element then stays without the XAML content.
        /// </summary>
        public void LoadViewFromUri(FrameworkElement frameworkElement, string baseUri)
        {
            try
            {
                var UriParser = new Uri(baseUri, UriKind.Relative);

                // Obtain stream of BAML by calling GetStream() on the PackPart returned
                // by Application.GetResourceOrContent(). The GetStream method is protected,
                // so make this call via reflection.
                var packagePart = (PackagePart)typeof(System.Windows.Application).GetMethod("GetResourceOrContentPart", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { UriParser });
                var stream = packagePart.GetStream();

                // Combining the application pack base URI with the relative path gives the parser
                // an absolute base, so relative references inside the XAML resolve against the
                // resource's location.
                var uri = new Uri((Uri)typeof(BaseUriHelper).GetProperty("PackAppBaseUri", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null), UriParser);

                // Create parser context to feed into XAMLReader.
                ParserContext parser = new ParserContext();
                parser.BaseUri = uri;

                // The "LoadBaml" method takes the given stream of BAML and compiles into a usable .NET object "frameworkElement". 
                typeof(XamlReader).GetMethod("LoadBaml", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { stream, parser, frameworkElement, true });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Null when the current view does not implement ITableView.
        /// </summary>
        public ITableView IView => this.View as ITableView;

        public event RowDoubleClickEventHandler RowDoubleClick;
        /// <summary>
        /// Grid and Tree call this from their view's RowDoubleClick handler before running
        /// CurrentDoubleClickCommand.
        /// </summary>
        public void OnRowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            RowDoubleClick?.Invoke(sender, e);
        }

        public void ExpandAllNodes()
        {
            // Only a TreeListView can expand nodes; with any other view the call does nothing.
            if (this.View is TreeListView view)
            {
                view.ExpandAllNodes();
            }

        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        public string GetPanelCaption()
        {
            // Falls back to "no name" when the data context is not an IViewModel or its Name is
            // null.
            return (this.DataContext as IViewModel)?.Name ?? "no name";
        }

        public ICommand UpdateCommand
        {
            get => (ICommand)this.GetValue(UpdateCommandProperty);
            set => this.SetValue(UpdateCommandProperty, value);
        }

        public ICommand AddRowCommand
        {
            get => (ICommand)this.GetValue(AddRowCommandProperty);
            set => this.SetValue(AddRowCommandProperty, value);
        }

        public ICommand CurrentItemChangedCommand
        {
            // Any ICommand may be bound here.
            get => (ICommand)this.GetValue(CurrentItemCommandProperty); set => this.SetValue(CurrentItemCommandProperty, value);
        }

        public ICommand CurrentDoubleClickCommand
        {
            get => (ICommand)this.GetValue(CurrentDoubleClickCommandProperty);
            set => this.SetValue(CurrentDoubleClickCommandProperty, value);
        }

        public ICommand ValidateCellCommand
        {
            get => (ICommand)this.GetValue(ValidateCellCommandProperty);
            set => this.SetValue(ValidateCellCommandProperty, value);
        }

        public ICommand CopyCommand
        {
            get => (ICommand)this.GetValue(CopyCommandProperty); set => this.SetValue(CopyCommandProperty, value);
        }
        public ICommand PastCommand
        {
            get => (ICommand)this.GetValue(PastCommandProperty); set => this.SetValue(PastCommandProperty, value);
        }

    }
}
