using System.Windows;
using System.Windows.Controls;
using TXTextControl.WPF;

namespace WpTextControlView
{
    /// <summary>
    /// The print preview window of the word-processor view: TextControl must be set before ShowDialog; Print prints it
    /// through the text control's print dialog.
    /// </summary>
    public class WpPrintPreview : Window
    {
        public WpPrintPreview()
        {
            Title = WpTextControlView.Properties.Resources.Preview_Title;
            Width = 800;
            Height = 600;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Button printButton = new Button { Content = WpTextControlView.Properties.Resources.Preview_Print, Margin = new Thickness(4) };
            printButton.Click += (sender, e) => TextControl.Print(Title, true);
            ToolBar toolBar = new ToolBar();
            toolBar.Items.Add(printButton);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(toolBar, Dock.Top);
            panel.Children.Add(toolBar);
            Content = panel;
        }

        public TextControl TextControl { get; set; }
    }
}
