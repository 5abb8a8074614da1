using System.Windows.Controls;
using System.Windows.Media;

namespace WeltaTix.Controls.StartPage
{
    /// <summary>
    /// A button of the start page: its text beside its icon (the start view sets both and the command it runs).
    /// </summary>
    public class StartPageButton : Button
    {
        readonly Image image = new Image { Width = 16, Height = 16, Margin = new System.Windows.Thickness(0, 0, 6, 0) };
        readonly TextBlock textBlock = new TextBlock();

        public StartPageButton()
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(image);
            panel.Children.Add(textBlock);
            Content = panel;
        }

        public string Text
        {
            get { return textBlock.Text; }
            set { textBlock.Text = value; }
        }

        public ImageSource Icon
        {
            get { return image.Source; }
            set { image.Source = value; }
        }
    }
}
