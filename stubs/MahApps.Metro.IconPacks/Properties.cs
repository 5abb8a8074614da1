// Stand-in for the XAML namespace of MahApps.Metro.IconPacks (not served).
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/iconpacks", "MahApps.Metro.IconPacks")]
