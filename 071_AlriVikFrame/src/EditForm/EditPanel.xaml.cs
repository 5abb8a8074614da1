/*
 * Dialog content control that hosts views in a Prism region inside a DocumentGroup, shows left and
 * right command buttons, and can close its window. The static factories build the hosted view
 * either from a layout template deserialized from a URI or from the field metadata of a model
 * type. They fill each matching layout item with an editor created for its field and wrap the
 * result in a fixed DocumentIdentPanel inside a new EditPanel. The constructor makes the panel its
 * own DataContext, and the factories then assign the edited item as DataContext.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AlriVik.Common.Attribute;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture.Common;
using AlriVik.Resource;

namespace AlriVik.Frame.EditForm
{
    /// <summary>
    /// EditPanel.xaml 的交互逻辑
    /// </summary>
    public partial class EditPanel : UserControl, IDialog
    {
        public static readonly DependencyProperty CaptionProperty =
         DependencyProperty.Register("Caption", typeof(string), typeof(UserControl), new PropertyMetadata(""));
        public static readonly DependencyProperty ShowTabHeadersProperty =
         DependencyProperty.Register("ShowTabHeaders", typeof(bool), typeof(UserControl), new PropertyMetadata(false));
        /// <summary>
        /// Each panel gets its own RegionManager, attached in the constructor, and AddDocumentPanel
        /// adds views through this instance.
        /// </summary>
        Prism.Regions.RegionManager region = new RegionManager();
        private List<IDialogCommand> _leftCmds = Enumerable.Empty<IDialogCommand>().ToList();
        private List<IDialogCommand> _rightCmds = Enumerable.Empty<IDialogCommand>().ToList();
        /// <summary>
        /// The setter refreshes the ItemsSource binding by hand because this CLR property raises no
        /// change notification. Replacing the list updates the buttons; changing the list in place
        /// does not.
        /// </summary>
        public List<IDialogCommand> LeftCmds
        {
            get { return _leftCmds; }
            set
            {
                _leftCmds = value;
                leftCmdPanel?.GetBindingExpression(ItemsControl.ItemsSourceProperty)?.UpdateTarget();
            }
        }
        public List<IDialogCommand> RightCmds
        {
            get { return _rightCmds; }
            set
            {
                _rightCmds = value;
                rightCmdPanel?.GetBindingExpression(ItemsControl.ItemsSourceProperty)?.UpdateTarget();
            }
        }
        public EditPanel()
        {

            this.InitializeComponent();
            RegionManager.SetRegionManager(this, region);
            rightCmdPanel.SetBinding(ItemsControl.ItemsSourceProperty, nameof(RightCmds));
            leftCmdPanel.SetBinding(ItemsControl.ItemsSourceProperty, nameof(LeftCmds));
            // nameof(IDialog.Name) is the path "Name", so Caption follows the Name of whatever is
            // the DataContext.
            this.SetBinding(CaptionProperty, nameof(IDialog.Name));
            // Set after the bindings; the paths above first resolve against this panel.
            DataContext = this;
        }

        public EditPanel(FrameworkElement content) : this(content, null)
        {
        }
        public EditPanel(FrameworkElement content, string caption) : this()
        {
            // The content always goes into the region "detail".
            AddDocumentPanel(content, "detail");
            this.Caption = caption;
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
        /// <summary>
        /// Only this CLR setter pushes the value on to the DocumentGroup; setting the dependency
        /// property any other way does not reach it.
        /// </summary>
        public bool ShowTabHeaders
        {
            set
            {
                SetValue(ShowTabHeadersProperty, value);
                DocumentContainer.ShowTabHeaders = value;
            }
            get
            {
                return (bool)GetValue(ShowTabHeadersProperty);
            }
        }

        public void AddDocumentPanel(object view, string regionName = "detail")
        {
            region.AddToRegion(regionName, view);
        }

        public DevExpress.Xpf.Docking.DocumentGroup DocumentContainer { get { return _DocumentContainer; } }
        #region Btn
        public void AddElementToBtnPanel(FrameworkElement btn, Dock dock)
        {
            _btnPanel.Children.Add(btn);
            DockPanel.SetDock(btn, dock);
        }
        #endregion
        object IDialog.DataContext { get => DataContext; set => DataContext = value; }

        /// <summary>
        /// The panel must be hosted in a Window, because Window.GetWindow returns null otherwise.
        /// </summary>
        public void Close()
        {
            Window.GetWindow(this).Close();
        }
        public bool? DialogResult { get; set; }
        public static EditPanel ToEditPanel<T>(Unity.IUnityContainer Container, EditIitem dataContext, string caption = null)
        {
            // Uses the Edit template of T, binds the editors under "ItemValue", and takes the
            // caption from the item's Name when none is given.
            return ToEditPanel<T>(Container, dataContext, "ItemValue", ModelTemplate.GetTemplate(typeof(T)).Edit, caption ?? dataContext.Name);
        }
        public static EditPanel ToEditPanel<T>(Unity.IUnityContainer Container, EditIitem dataContext, string parentFieldName, string templateUri, string caption = null)
        {
            var documentPanle = ToDocumentPanel<T>(Container, parentFieldName, templateUri, caption);
            if (documentPanle != null)
                return new EditPanel(documentPanle) { DataContext = dataContext, Caption = caption ?? dataContext.Name };
            return null;
        }

        public static EditPanel ToEditPanel<T>(Unity.IUnityContainer Container, EditValue<T> dataContext, string caption = null)
        {
            // Same as the EditIitem overload, except that the editors bind under "NewValue".
            return ToEditPanel<T>(Container, dataContext, "NewValue", ModelTemplate.GetTemplate(typeof(T)).Edit, caption ?? dataContext.Name);
        }
        public static EditPanel ToEditPanel<T>(Unity.IUnityContainer Container, EditValue<T> dataContext, string parentFieldName, string templateUri, string caption = null)
        {
            var documentPanle = ToDocumentPanel<T>(Container, parentFieldName, templateUri, caption);
            if (documentPanle != null)
                return new EditPanel(documentPanle) { DataContext = dataContext, Caption = caption ?? dataContext.Name };
            return null;
        }
        /// <summary>
        /// The panel is locked in place: it cannot be closed, docked, dropped on or floated. The
        /// Caption set here replaces the panel's own binding to its DataContext's Caption.
        /// </summary>
        public static DocumentIdentPanel ToDocumentPanel<T>(Unity.IUnityContainer Container, string parentFieldName, string templateUri, string caption = null)
        {
            var documentPanle = new DocumentIdentPanel
            {
                Content = ToDataLayout<T>(Container, parentFieldName, templateUri),
                Caption = caption,
                AllowClose = false,
                AllowDock = false,
                AllowDrop = false,
                AllowFloat = false,
                TabCaption = caption
            };
            return documentPanle;
        }
        public static DataLayoutControl ToDataLayout<T>(Unity.IUnityContainer Container, string parentFieldName, string templateUri)
        {
            return ToDataLayout(Container, typeof(T), parentFieldName, templateUri);
        }
        public static DataLayoutControl ToDataLayout(Unity.IUnityContainer Container, Type imodel, string parentFieldName, string templateUri)
        {
            // An EditLayoutItem marked ReadOnly forces the field read-only; the helper never
            // clears a read-only flag that is already set.
            FieldAttribute newFieldAttribute(LayoutItem e, FieldAttribute f)
            {
                if (e is EditLayoutItem e1)
                {
                    f.IsReadOnly = f.IsReadOnly || e1.ReadOnly;
                }
                else
                {
                    f.IsReadOnly = f.IsReadOnly;
                }
                return f;
            }
            // A null or empty templateUri, or a template that deserializes to null, ends in a
            // NullReferenceException.
            var _layoutControl = string.IsNullOrEmpty(templateUri) ? null : XmlUtil.Deserialize<DataLayoutControl>(templateUri);
            if (_layoutControl == null) throw new NullReferenceException();
            // Pairs layout items with model fields by case-insensitive name, taking an
            // EditLayoutItem's FieldName or otherwise the item's Name. For example, FieldName
            // "Age" matches a field "AGE". Items that already have Content are left alone. Because
            // the query streams, once a second field matches the same item, Content is already set
            // and that pair is skipped, so the first match wins. Each remaining match gets a
            // generated editor and the Header of an EditLayoutItem as its Label, when set. The
            // final ToList only forces the query to run; the list itself is discarded.
            _layoutControl.GetElementsForType<LayoutItem>().ToList().Join(
               imodel.GetFieldInfo(), c => ((c as EditLayoutItem)?.FieldName ?? c.Name).ToLower(), fAttribute => fAttribute.FieldName.ToLower(), (c, fAttribute) => new { c, fAttribute })
                .Where(a => a.c.Content == null).Select(a => new
                {
                    z = a,
                    c = a.c,
                    e = a.c.Content = newFieldAttribute(a.c, a.fAttribute).CreateBaseEdit(Container, parentFieldName)
                }).Select(a => new
                {
                    m = a,
                    l = a.z.c.Label = (a.z.c as EditLayoutItem)?.Header ?? a.z.c.Label
                }).Select(a => a.m.z.c).ToList();
            return _layoutControl;
        }

        /// <summary>
        /// Template-free variant: one EditLayoutItem per field, in GetFieldInfo order, labelled
        /// with DisplayName and padded by 3.
        /// </summary>
        public static DataLayoutControl ToDataLayout(Unity.IUnityContainer container, Type model, string parentFieldName)
        {
            var _layoutControl = new DataLayoutControl() { AutoGenerateItems = false, Padding = new Thickness(3) };
            #region
            model
                .GetFieldInfo().Select(fAttribute => new EditLayoutItem() { Content = fAttribute.CreateBaseEdit(container, parentFieldName), Label = fAttribute.DisplayName })
                .ToList().ForEach(m => _layoutControl.Children.Add(m));
            return _layoutControl;
            #endregion
        }
    }
}
