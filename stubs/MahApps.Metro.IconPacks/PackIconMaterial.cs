// Stand-in for MahApps.Metro.IconPacks.PackIconMaterial (not served): a control that shows the icon of its Kind.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace MahApps.Metro.IconPacks
{
    public class PackIconMaterial : Control
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register(nameof(Kind), typeof(PackIconMaterialKind), typeof(PackIconMaterial),
                new PropertyMetadata(PackIconMaterialKind.None, (d, e) => ((PackIconMaterial)d).UpdateIcon()));

        /// <summary>
        /// The path is a fixed visual child, so a ControlTemplate set on this control is never
        /// shown, unlike the library's icon, which is drawn through its template.
        /// </summary>
        private readonly Path path = new Path { Stretch = Stretch.Uniform };

        public PackIconMaterial()
        {
            path.SetBinding(Shape.FillProperty, new System.Windows.Data.Binding(nameof(Foreground)) { Source = this });
            AddVisualChild(path);
            UpdateIcon();
        }

        public PackIconMaterialKind Kind
        {
            get => (PackIconMaterialKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => path;

        protected override Size MeasureOverride(Size constraint)
        {
            path.Measure(constraint);
            return new Size(double.IsInfinity(constraint.Width) ? 16 : constraint.Width, double.IsInfinity(constraint.Height) ? 16 : constraint.Height);
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            path.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        private void UpdateIcon() => path.Data = PackIconGeometry.For(Kind);
    }
}
