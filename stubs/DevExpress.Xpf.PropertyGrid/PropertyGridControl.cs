// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.PropertyGridControl (holds its settings; no property editors are built).
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.PropertyGrid {
    /// <summary>Shows the properties of SelectedObject as described by its property definitions.</summary>
    public class PropertyGridControl : Control {
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGridControl), new PropertyMetadata(null));
        public object SelectedObject { get { return GetValue(SelectedObjectProperty); } set { SetValue(SelectedObjectProperty, value); } }
        public IEnumerable PropertyDefinitionsSource { get; set; }
        public DataTemplateSelector PropertyDefinitionTemplateSelector { get; set; }
        public ShowPropertiesMode ShowProperties { get; set; }
        public bool ExpandCategoriesWhenSelectedObjectChanged { get; set; }
        /// <summary>Raised when a row is about to be shown expanded or collapsed.</summary>
        public event EventHandler<CustomExpandEventArgs> CustomExpand;
        /// <summary>Raised when an editor of the grid commits a new value; the stand-in builds no editors, so it is not raised.</summary>
        public event EventHandler<CellValueChangedEventArgs> CellValueChanged;
        /// <summary>Path of the selected row's property (none while no row is selected).</summary>
        public string SelectedPropertyPath { get; set; }
        /// <summary>Commits and closes the active editor; the stand-in has none.</summary>
        public void PostEditor() { }
        public void CloseEditor() { }
        PropertyGridView view;
        /// <summary>The rows view, made on first use.</summary>
        public PropertyGridView View { get { return view ?? (view = CreatePropertyGridView()); } }
        protected virtual PropertyGridView CreatePropertyGridView() { return new PropertyGridView(); }
    }
}
