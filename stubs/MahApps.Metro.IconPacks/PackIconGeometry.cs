// Stand-in for the icon path data of MahApps.Metro.IconPacks (not served): every kind is drawn as one plain 24x24 glyph; None draws nothing.
using System.Windows;
using System.Windows.Media;

namespace MahApps.Metro.IconPacks
{
    internal static class PackIconGeometry
    {
        public static Geometry For(PackIconMaterialKind kind)
        {
            if (kind == PackIconMaterialKind.None) return Geometry.Empty;
            return new RectangleGeometry(new Rect(2, 2, 20, 20), 3, 3);
        }
    }
}
