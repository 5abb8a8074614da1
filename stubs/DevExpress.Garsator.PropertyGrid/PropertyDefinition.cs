// Stand-in for the rest of the vendor assembly DevExpress.Garsator.PropertyGrid: type DevExpress.Garsator.PropertyGrid.PropertyDefinition.
using System.Windows;
using DevExpress.Garsator.Editors.Settings;

namespace DevExpress.Garsator.PropertyGrid {
    /// <summary>A property shown by the grid, with the editor settings it is edited with.</summary>
    public class PropertyDefinition : PropertyDefinitionBase {
        public static readonly DependencyProperty AllowExpandingProperty = DependencyProperty.Register("AllowExpanding", typeof(AllowExpandingMode), typeof(PropertyDefinition), new PropertyMetadata(AllowExpandingMode.Default));
        public AllowExpandingMode AllowExpanding { get { return (AllowExpandingMode)GetValue(AllowExpandingProperty); } set { SetValue(AllowExpandingProperty, value); } }
        public BaseEditSettings EditSettings { get; set; }
    }
}
