using DevExpress.Xpf.Core;
using System;
using System.Linq;
using System.Windows;

namespace AlriVik.Frame.EditForm
{
    public static class EditPanelExtensions
    {
        /// <summary>
        /// Uses the form size the panel was made with (650 high and 550 wide unless given).
        /// </summary>
        public static Window ToForm(this EditPanel editFrom) => ToForm(editFrom, editFrom.FormHeight, editFrom.FormWidth, editFrom.FormResizeMode, editFrom.FormStartupLocation);
        public static Window ToForm(this EditPanel editFrom,
            int height = 650, int width = 550,
            ResizeMode resizeMode = ResizeMode.NoResize,
            WindowStartupLocation windowStartupLocation = WindowStartupLocation.CenterScreen,
            int minWidth = 0, int minHeight = 0)
        {
            // The window hosts the panel directly; Title is empty when Caption is null.
            return new ThemedWindow()
            {
                Height = height,
                Width = width,
                MinWidth = minWidth,
                MinHeight = minHeight,
                ResizeMode = resizeMode,
                WindowStartupLocation = windowStartupLocation,
                ShowBackButton = false,
                Title = editFrom.Caption ?? "",
                Content = editFrom
            };
        }

        /// <summary>
        /// Builds a new list so the RightCmds binding on the panel refreshes; the button is added
        /// at the end. Returns the panel, so buttons can be added one after another.
        /// </summary>
        public static EditPanel CreateRCmd(this EditPanel editFrom, string Caption, Action<IDialog> action)
        {
            var editCommandd = new EditCommand<IDialog>(Caption, action);
            editFrom.RightCmds = editFrom.RightCmds.Concat(new[] { editCommandd }).ToList();
            return editFrom;
        }
        /// <summary>
        /// Same as CreateRCmd, but for the left-hand command list.
        /// </summary>
        public static EditPanel CreateLCmd(this EditPanel editFrom, string Caption, Action<IDialog> action)
        {
            var editCommandd = new EditCommand<IDialog>(Caption, action);
            editFrom.LeftCmds = editFrom.LeftCmds.Concat(new[] { editCommandd }).ToList();
            return editFrom;
        }

    }
}
