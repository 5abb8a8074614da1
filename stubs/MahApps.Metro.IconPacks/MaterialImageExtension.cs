// Stand-in for MahApps.Metro.IconPacks.MaterialImageExtension (not served): gives the icon of a kind as a DrawingImage painted with Brush.
using System;
using System.Windows.Markup;
using System.Windows.Media;

namespace MahApps.Metro.IconPacks
{
    [MarkupExtensionReturnType(typeof(ImageSource))]
    public class MaterialImageExtension : MarkupExtension
    {
        public MaterialImageExtension()
        {
        }

        public MaterialImageExtension(PackIconMaterialKind kind)
        {
            Kind = kind;
        }

        [ConstructorArgument("kind")]
        public PackIconMaterialKind Kind { get; set; }

        public Brush Brush { get; set; } = Brushes.Black;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var drawing = new GeometryDrawing(Brush, null, PackIconGeometry.For(Kind));
            return new DrawingImage(drawing);
        }
    }
}
