using DevExpress.Garsator.Core;
using System;
using System.Linq;
using System.Windows;

namespace AlriVik.Frame.EditForm
{
    public static class EditPanelExtensions
    {
        /// <summary>
        /// Passes 650 as Height and 550 as Width, the same values as the optional defaults.
        /// </summary>
        public static Window ToForm(this EditPanel editFrom) => ToForm(editFrom, 650, 550);
        public static Window ToForm(this EditPanel editFrom,
            int Height = 650, int Width = 550,
            ResizeMode Mode = ResizeMode.NoResize,
            WindowStartupLocation windowStartupLocation = WindowStartupLocation.CenterScreen)
        {
            // The window hosts the panel directly; Title is empty when Caption is null.
            return new ThemedWindow()
            {
                Height = Height,
                Width = Width,
                ResizeMode = Mode,
                WindowStartupLocation = windowStartupLocation,
                ShowBackButton = false,
                Title = editFrom.Caption ?? "",
                Content = editFrom
            };
        }

        /// <summary>
        /// Builds a new list so the RightCmds binding on the panel refreshes; the button is added
        /// at the end.
        /// </summary>
        public static void CreateRCmd(this EditPanel editFrom, string Caption, Action<IDialog> action)
        {
            var editCommandd = new EditCommand<IDialog>(Caption, action);
            editFrom.RightCmds = editFrom.RightCmds.Concat(new[] { editCommandd }).ToList();
        }
        /// <summary>
        /// Same as CreateRCmd, but for the left-hand command list.
        /// </summary>
        public static void CreateLCmd(this EditPanel editFrom, string Caption, Action<IDialog> action)
        {
            var editCommandd = new EditCommand<IDialog>(Caption, action);
            editFrom.LeftCmds = editFrom.LeftCmds.Concat(new[] { editCommandd }).ToList();
        }

    }
}
