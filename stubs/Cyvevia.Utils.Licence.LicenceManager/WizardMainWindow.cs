// Stand-in for the licence manager's activation wizard: it activates nothing, as the licence server refuses.
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Cyvevia.Utils.Licence.LicenceManager
{
    public class WizardMainWindow : Window
    {
        private static readonly Stream traceListnerSource = new MemoryStream();

        /// <summary>Holds the session's trace output until the launcher writes it to its log file.</summary>
        public static Stream TraceListnerSource
        {
            get { return traceListnerSource; }
        }

        public WizardMainWindow(string[] args)
        {
            Title = "Licenshanterare - Aktiveringsguide";
            SizeToContent = SizeToContent.WidthAndHeight;
            Content = new TextBlock { Text = "Aktiveringen nekades.", Margin = new Thickness(24) };
        }
    }
}
