// Stand-in for the XAML namespace mapping of the vendor assembly DevExpress.Garsator.PropertyGrid.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/propertygrid", "DevExpress.Garsator.PropertyGrid")]
