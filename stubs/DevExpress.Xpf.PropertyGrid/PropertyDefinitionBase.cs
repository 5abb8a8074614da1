// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase.
using System.Collections.ObjectModel;
using System.Windows;

namespace DevExpress.Xpf.PropertyGrid {
    /// <summary>Describes how a property grid shows a property: its path, header, description and nested definitions.</summary>
    public abstract class PropertyDefinitionBase : FrameworkElement {
        public static readonly DependencyProperty PathProperty = DependencyProperty.Register("Path", typeof(string), typeof(PropertyDefinitionBase), new PropertyMetadata(null));
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(PropertyDefinitionBase), new PropertyMetadata(null));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(object), typeof(PropertyDefinitionBase), new PropertyMetadata(null));
        public string Path { get { return (string)GetValue(PathProperty); } set { SetValue(PathProperty, value); } }
        public object Header { get { return GetValue(HeaderProperty); } set { SetValue(HeaderProperty, value); } }
        public object Description { get { return GetValue(DescriptionProperty); } set { SetValue(DescriptionProperty, value); } }
        public ObservableCollection<PropertyDefinitionBase> PropertyDefinitions { get; } = new ObservableCollection<PropertyDefinitionBase>();
    }
}
