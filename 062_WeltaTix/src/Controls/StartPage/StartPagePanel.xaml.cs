/*
 * Start page panel with a header strip that carries a caption and an icon. Title and Icon pass
 * straight through to the header controls. ThemeColor keeps the chosen scheme and repaints the
 * header strip's fill and border each time it is set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WeltaTix.Controls.StartPage {
    public partial class StartPagePanel : UserControl {
        private ThemeColor themeColor = ThemeColor.DarkBlue;

        public StartPagePanel() {
            this.InitializeComponent();
            // Assigned again even though the field already holds DarkBlue, because only the setter
            // paints the header brushes.
            ThemeColor = ThemeColor.DarkBlue;
        }

        /// <summary>
        /// Get/set the panel header title
        /// </summary>
        public string Title {
            // Reads and writes the caption text block directly, so no separate copy of the title
            // is stored.
            get { return captionTextBlock.Text; }
            set { captionTextBlock.Text = value; }
        }

        /// <summary>
        /// Get/set the panel header icon
        /// </summary>
        public ImageSource Icon {
            get { return headerImage.Source; }
            set { headerImage.Source = value; }
        }

        /// <summary>
        /// Get/set the panels color scheme. 
        /// </summary>
        public ThemeColor ThemeColor {
            get { return themeColor; }
            set {
                themeColor = value;
                // Each case creates a new fill brush and a border brush that is lower on every
                // colour channel, so the outline is a darker shade of the fill. A value outside
                // these six cases leaves the brushes as they were, while the field still records
                // it.
                switch (value) {
                    case ThemeColor.DarkBlue:
                        headerPanel.Fill = new SolidColorBrush(Color.FromRgb(0, 86, 137));
                        headerPanel.Stroke = new SolidColorBrush(Color.FromRgb(0, 69, 110));
                        break;
                    case ThemeColor.LightBlue:
                        headerPanel.Fill = new SolidColorBrush(Color.FromRgb(14, 121, 190));
                        headerPanel.Stroke = new SolidColorBrush(Color.FromRgb(12, 97, 152));
                        break;
                    case ThemeColor.DarkGreen:
                        headerPanel.Fill = new SolidColorBrush(Color.FromRgb(75, 130, 41));
                        headerPanel.Stroke = new SolidColorBrush(Color.FromRgb(60, 104, 33));
                        break;
                    case ThemeColor.LightGreen:
                        headerPanel.Fill = new SolidColorBrush(Color.FromRgb(110, 205, 154));
                        headerPanel.Stroke = new SolidColorBrush(Color.FromRgb(88, 164, 124));
                        break;
                    case ThemeColor.Red:
                        headerPanel.Fill = new SolidColorBrush(Color.FromRgb(221, 18, 84));
                        headerPanel.Stroke = new SolidColorBrush(Color.FromRgb(177, 15, 68));
                        break;
                    case ThemeColor.Gray:
                        headerPanel.Fill = new SolidColorBrush(Color.FromRgb(107, 106, 112));
                        headerPanel.Stroke = new SolidColorBrush(Color.FromRgb(86, 85, 90));
                        break;
                }
            }
        }
    }
}
