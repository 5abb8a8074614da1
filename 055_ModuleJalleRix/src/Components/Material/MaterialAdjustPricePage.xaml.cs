/*
 * Code-behind for a price-adjustment view. The constructor routes the accept button's
 * DefaultButtonClick event to the view model's ApplayArgsCommand and sets up a left-placed flyout
 * with an indicator. On mouse enter, the flyout is anchored to the hovered element and filled with
 * the view model's PropertyInformation text.
 */
namespace Module.JalleRix.Components.Material
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DevExpress.Xpf.Editors.Flyout;
    using MahApps.Metro.IconPacks;
    using AlriVik.Frame.Common;
    using AlriVik.Infrastucture.Event;

    /// <summary>
    /// MaterialAdjustPricePage.xaml 的交互逻辑
    /// </summary>
    public partial class MaterialAdjustPricePage : UserControl
    {

        /// <summary>
        /// Yields null when the DataContext is not a MaterialAdjustPricePageViewModel.
        /// </summary>
        private MaterialAdjustPricePageViewModel VM => this.DataContext as MaterialAdjustPricePageViewModel;


        #region MaterialAdjustPricePage

        public MaterialAdjustPricePage()
        {
            InitializeComponent();
            EventCommand.EventToCommand(this.btn_Acpet, "DefaultButtonClick", "ApplayArgsCommand");
            this.flyoutControl.Settings = new FlyoutSettings
            {
                ShowIndicator = true,
                Placement = FlyoutPlacement.Left,
                IndicatorHorizontalAlignment = HorizontalAlignment.Right
            };
            this.flyoutControl.FontSize = 16;
        }

        private void abc_MouseEnter(object sender, MouseEventArgs e)
        {
            // The anchor moves even when there is no text below, so the flyout is then not opened.
            this.flyoutControl.PlacementTarget = sender as FrameworkElement;

            // Requires the sender's Tag to hold a FrameworkElement, or this line throws.
            _ = ((FrameworkElement)(sender as FrameworkElement).Tag).Name;
            var s = this.VM.PropertyInformation;
            // Empty information leaves the flyout as it already was.
            if (string.IsNullOrEmpty(s))
            {
                return;
            }
            var panel = new StackPanel();

            var text = new TextBlock();
            // Parses the text into the TextBlock's inlines, so formatting markup in
            // PropertyInformation is rendered.
            FormattedTextBehavior.FormatText(s, new FormattedTextBehavior.TextPart("TextBlock", null, text.Inlines));
            text.TextWrapping = TextWrapping.Wrap;
            panel.Width = 300;
            panel.Children.Add(text);
            this.flyoutControl.Content = panel;
            this.flyoutControl.IsOpen = true;
        }

        private void abc_MouseLeave(object sender, MouseEventArgs e)
        {
        }


        #endregion
    }
}
