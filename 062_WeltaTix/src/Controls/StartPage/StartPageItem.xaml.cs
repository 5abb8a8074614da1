/*
 * Start page entry with an optional group header, a category icon, a title, text and a link. The
 * header and link rows start collapsed and open to a fixed height only when their text is set. The
 * icon column likewise collapses for Category.None. Clicking the link text raises LinkClick with
 * the stored link string, and Data carries whatever the user attaches.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WeltaTix.Controls.StartPage {
    public partial class StartPageItem : UserControl {
        private Category icon = Category.Information;
        private string link = "";

        public StartPageItem() {
            this.InitializeComponent();
            // Collapse both optional rows until GroupTitle or Link gives them content.
            groupHeaderRow.Height = new GridLength(0);
            linkRow.Height = new GridLength(0);
        }

        public Category Icon {
            get { return icon; }
            set {
                icon = value;
                // None removes the 20 pixel image column entirely; any other category shows just
                // the image of that category.
                if (icon == Category.None) {
                    headerImageColumn.Width = new GridLength(0);
                } else {
                    headerImageColumn.Width = new GridLength(20, GridUnitType.Pixel);
                    headerImageInfo.Visibility = (icon == Category.Information) ? Visibility.Visible : Visibility.Hidden;
                    headerImageWarning.Visibility = (icon == Category.Warning) ? Visibility.Visible : Visibility.Hidden;
                    headerImageError.Visibility = (icon == Category.Error) ? Visibility.Visible : Visibility.Hidden;
                    headerImageNone.Visibility = (icon == Category.None) ? Visibility.Visible : Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Gets/sets label text. If empty or null, the label will be hidden
        /// </summary>
        public String GroupTitle {
            get { return groupTitleTextBlock.Text; }
            set {
                groupTitleTextBlock.Text = value;
                // Null or empty collapses the header row to zero height; anything else gives it 24
                // pixels.
                if (!String.IsNullOrEmpty(value))
                    groupHeaderRow.Height = new GridLength(24, GridUnitType.Pixel);
                else
                    groupHeaderRow.Height = new GridLength(0);
            }
        }

        public String Title {
            get { return titleTextBlock.Text; }
            set { titleTextBlock.Text = value; }
        }

        public String Text {
            get { return textTextBlock.Text; }
            set { textTextBlock.Text = value; }
        }

        public String Link {
            get { return link; }
            set {
                // Kept in a field rather than in a control, so LinkClick can pass it on.
                link = value;
                if (!String.IsNullOrEmpty(value))
                    linkRow.Height = new GridLength(24, GridUnitType.Pixel);
                else
                    linkRow.Height = new GridLength(0);
            }
        }

        /// <summary>
        /// Can be used by the control user to link arbitrary data to the control. 
        /// </summary>
        public object Data { get; set; }

        public delegate void LinkClickEventHandler(object sender, String url);
        public event LinkClickEventHandler LinkClick;
        private void linkTextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            // Raised only when someone has subscribed; the argument is the Link value, which may
            // be empty.
            if (LinkClick != null)
                LinkClick.Invoke(this, link);
        }

        public enum Category { None, Information, Warning, Error }
    }
}
