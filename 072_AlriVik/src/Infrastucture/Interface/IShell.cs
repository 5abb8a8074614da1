/*
 * Exposes the main window and its menu, tool and status bar controls so other code can read or
 * replace them.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;

namespace AlriVik.Infrastucture.Interface {

    public interface IShell {
         /// <summary>
        /// 主窗口
        /// </summary>
        DXWindow MainWindow { get; set; }

        BarContainerControl MenuBarContainer { get; set; }

        MainMenuControl MainMenu { get; set; }

        ToolBarControl ToolBar { get; set; }

        StatusBarControl StatusBar { get; set; }
    }
}
