/*
 * Fills the shell's status bar after a project file is opened and sets the main window title, and
 * defines FrameMsg, a timestamped message with a type and a label. IUnity adds a price summary
 * item, a project path item that opens its folder in Explorer, a message item and a flyout button,
 * and then lets OperatePageViewModel add its own items. The message item listens on the status_tip
 * channel. NotifyFrameMsg publishes a FrameMsg on that channel, so any caller can change the text
 * shown there. Each call to IUnity adds another set of items and handlers, so it is meant to run
 * once per shell.
 */
using MahApps.Metro.IconPacks;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using ZALRIZA.AppBase.Component.PConfigOpreate;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore.OperateMsg;
using ZALRIZA.AppBase.Notify;
using ZALRIZA.BasicDevelopmentKit.Config;
using AlriVik.Common.Config;
using AlriVik.Frame;
using AlriVik.Infrastucture.Utility;
using AlriVik.Resource;

namespace ZALRIZA.AppBase.FrameCore
{
    public class BaseShellIUnity
    {    
        public const string status_tip = "status_tip";

        private BaseShell shell;
        private DbProject DbProject;
        public BaseShellIUnity(BaseShell shell,DbProject DbProject)
        {
            this.shell = shell;
            this.DbProject = DbProject;
        }

        public void IUnity(string pFile)
        {
            DevExpress.Xpf.Bars.BarStaticItem bsi = new DevExpress.Xpf.Bars.BarStaticItem();
            var binding = new Binding();
            this.shell.StatusBar.Items.Add(bsi);
            // The text is read from ProjectBase.Instance.DbProject, not from the DbProject passed
            // to the constructor.
            bsi.SetValue(DevExpress.Xpf.Bars.BarItem.ContentProperty, ProjectBase.Instance.DbProject.PInfo.ProjectPriceUnionAllStr);
            // Any property change on the project info refreshes the text, not only a change to the
            // price string. The refresh goes through DispatcherUtil.Invoke because the event may
            // be raised off the UI thread.
            ProjectBase.Instance.DbProject.PInfo.PropertyChanged += (s, e) =>
            {
                DispatcherUtil.Invoke(() =>
                {
                    bsi.SetValue(DevExpress.Xpf.Bars.BarItem.ContentProperty, ProjectBase.Instance.DbProject.PInfo.ProjectPriceUnionAllStr);
                });
            };


            DevExpress.Xpf.Bars.BarStaticItem bsi_file = new DevExpress.Xpf.Bars.BarStaticItem();
            bsi_file.Content = $"项目：{pFile}";
            bsi_file.Alignment = DevExpress.Xpf.Bars.BarItemAlignment.Far;
            bsi_file.ItemClick += (s, e) =>
            {
                // Opens Explorer on the folder that holds the project file, not on the file
                // itself.
                System.Diagnostics.Process.Start("explorer.exe", System.IO.Path.GetDirectoryName(pFile));
            };
            this.shell.StatusBar.Items.Add(bsi_file);

            var appConfig = new ConfigurationBuilder<AppConfigModel>().Read();
            // For a file at C:\work\demo.prj the title becomes "demo-" followed by AppSubTitle
            // from the app configuration.
            this.shell.MainWindow.Title = $"{System.IO.Path.GetFileNameWithoutExtension(pFile)}-{appConfig.AppSubTitle}";

            var item_status_any1 = new DevExpress.Xpf.Bars.BarStaticItem {
                BarItemDisplayMode= DevExpress.Xpf.Bars.BarItemDisplayMode.ContentAndGlyph,
                AutoSizeMode = DevExpress.Xpf.Bars.BarItemAutoSizeMode.Fill,
                ContentAlignment = System.Windows.HorizontalAlignment.Center
            };

            var item_status_any = item_status_any1;
            item_status_any.Glyph = AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(PackIconMaterialKind.Cash, Brushes.Red);
            this.shell.StatusBar.Items.Add(item_status_any);
            // The listener is registered under the key nameof(BaseShellIUnity). Each FrameMsg on
            // status_tip replaces the item's text with its Msg. Unlike the price item, the handler
            // does not go through DispatcherUtil.
            NotifyClient.Listening<FrameMsg>(nameof(BaseShellIUnity), status_tip, m =>
            {
               item_status_any.Content = m.Msg;
            });


            //左下角状态栏功能区域
            var flyoutControl = this.shell.ShellFlyout;
            // The panel is built once and reused every time the flyout opens.
            var panel = ProjectConfigFactor.Flyout(this.shell.Container);
            DevExpress.Xpf.Bars.BarButtonItem barButtonItem1 = new DevExpress.Xpf.Bars.BarButtonItem {
                BarItemDisplayMode= DevExpress.Xpf.Bars.BarItemDisplayMode.ContentAndGlyph,
                Alignment = DevExpress.Xpf.Bars.BarItemAlignment.Far
            };
            var barButtonItem = barButtonItem1;
            barButtonItem.Glyph = AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(PackIconMaterialKind.TextBox, Brushes.White);
            this.shell.StatusBar.Items.Add(barButtonItem);
            barButtonItem.BeforeCommandExecute += (s, e) =>
            {
                // The flyout is anchored to the control of the link that was clicked, so it opens
                // next to the button wherever the bar places it.
                flyoutControl.PlacementTarget = (UIElement)e.Link.LinkControl;
                flyoutControl.IsOpen = true;
                flyoutControl.Content = panel;
            };

 
            //状态栏依托栏目
            this.shell.Container.Factor<OperatePageViewModel>(a =>
            {
                // Combin runs on the OperatePageViewModel from the container, and
                // InitBarStaticItem is then called on the result to add its status bar entries.
                a.Combin();
            }).InitBarStaticItem();
        }

        /// <summary>
        /// Uses the parameterless constructor, so MsgType keeps its default and Name stays null.
        /// Only Msg and the timestamp are set before the message goes to the IUnity listener.
        /// </summary>
        public static void NotifyFrameMsg(string msg)
        {
            FrameMsg msg_ins = new FrameMsg();
            msg_ins.Msg = msg;
            NotifyClient.Notify(status_tip, msg_ins);
        }
    }

    [System.Diagnostics.DebuggerDisplay("{DateTime} {Name} {Msg}")]
    public class FrameMsg
    {
        public FrameMsg()
        {
            // Every constructor chains here, so each message is stamped with the local time at
            // which it was created.
            this.DateTime = System.DateTime.Now;
        }
        /// <summary>
        /// The stack trace becomes the message text and the exception's Message is not included. An
        /// exception that was never thrown has a null StackTrace, which gives an empty Msg through
        /// the interpolation.
        /// </summary>
        public FrameMsg(Exception ex) :this(ex.StackTrace, EnumMsgType.Error)
        {
        }

        public FrameMsg(string msg,EnumMsgType msgType = EnumMsgType.Info ):this()
        {
            this.MsgType = msgType;
            // Sets a Chinese label for Error, Info and Warg. Any other type leaves Name null.
            switch (msgType)
            {
                case EnumMsgType.Error:
                    this.Name = "错误";
                    break;
                case EnumMsgType.Info:
                    this.Name = "消息";
                    break;
                case EnumMsgType.Warg:
                    this.Name = "警告";
                    break;
            }
            this.Msg = $"{msg}";
        }

        public EnumMsgType MsgType { get; set; }
        public string Name { get; set; }
        public string Msg { get; set; }
        public DateTime DateTime { get; set; }
    }
}
