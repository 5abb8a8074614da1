// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.PropertyDefinition.
using System.Windows;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.PropertyGrid {
    /// <summary>A property shown by the grid, with the editor settings it is edited with.</summary>
    public class PropertyDefinition : PropertyDefinitionBase {
        public static readonly DependencyProperty AllowExpandingProperty = DependencyProperty.Register("AllowExpanding", typeof(AllowExpandingMode), typeof(PropertyDefinition), new PropertyMetadata(AllowExpandingMode.Default));
        public AllowExpandingMode AllowExpanding { get { return (AllowExpandingMode)GetValue(AllowExpandingProperty); } set { SetValue(AllowExpandingProperty, value); } }
        public BaseEditSettings EditSettings { get; set; }
    }
}
