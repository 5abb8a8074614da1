/*
 * Draws hover and press highlights on a recent-file row and runs the row's command on a
 * left-button release. Each highlight is a fill and stroke pair set on the border element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WeltaTix.Controls.StartPage
{
    /// <summary>
    /// Interaction logic for StartPageRecentFileItem.xaml
    /// </summary>
    public partial class StartPageRecentFileItem : UserControl
    {
        public StartPageRecentFileItem()
        {
            InitializeComponent();
            this.Height = 24; // For some reason setting this in the XAML gives a strange width to the rectangle tag
        }

        private void border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The pressed colours are darker than the hover colours set in border_MouseEnter.
            border.Fill = new SolidColorBrush(Color.FromRgb(196, 220, 235));
            border.Stroke = new SolidColorBrush(Color.FromRgb(176, 197, 210));
        }

        private void border_MouseEnter(object sender, MouseEventArgs e)
        {
            border.Fill = new SolidColorBrush(Color.FromRgb(206, 231, 247));
            border.Stroke = new SolidColorBrush(Color.FromRgb(186, 208, 223));
        }

        private void border_MouseLeave(object sender, MouseEventArgs e)
        {
            // Clearing both brushes removes the highlight entirely.
            border.Fill = null;
            border.Stroke = null;
        }

        private void border_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // After release, the row returns to its hover look if the pointer is still over it, or
            // to no highlight if not.
            if (IsMouseOver)
                border_MouseEnter(sender, e);
            else
                border_MouseLeave(sender, e);
        }

        /// <summary>
        /// Takes the command and its parameter from the RecentFileItemViewModel data context, and
        /// runs the command only if its CanExecute passes for that parameter.
        /// </summary>
        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var dataContext = DataContext as RecentFileItemViewModel;
            if (dataContext.Command != null && dataContext.Command.CanExecute(dataContext.CommandParameter))
                dataContext.Command.Execute(dataContext.CommandParameter);
        }
    }
}
