// Stand-in for the XAML namespace mapping of the vendor assembly DevExpress.Xpf.PropertyGrid.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/propertygrid", "DevExpress.Xpf.PropertyGrid")]
