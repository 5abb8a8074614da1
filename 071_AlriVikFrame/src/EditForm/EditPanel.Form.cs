using System.Windows;

namespace AlriVik.Frame.EditForm
{
    /// <summary>
    /// The size and behaviour of the window that ToForm() makes for the panel.
    /// </summary>
    public partial class EditPanel
    {
        /// <summary>
        /// A panel whose window (ToForm()) has the given height, width, resize mode and start position.
        /// </summary>
        public EditPanel(FrameworkElement content, int height, int width, ResizeMode resizeMode, WindowStartupLocation startupLocation) : this(content)
        {
            FormHeight = height;
            FormWidth = width;
            FormResizeMode = resizeMode;
            FormStartupLocation = startupLocation;
        }

        public int FormHeight { get; set; } = 650;
        public int FormWidth { get; set; } = 550;
        public ResizeMode FormResizeMode { get; set; } = ResizeMode.NoResize;
        public WindowStartupLocation FormStartupLocation { get; set; } = WindowStartupLocation.CenterScreen;
    }
}
