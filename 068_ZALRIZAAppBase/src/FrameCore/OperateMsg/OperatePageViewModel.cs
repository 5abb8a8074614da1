/*
 * Collects messages published on the "InfoLog" topic into a newest-first list shown in a card
 * grid, keeping at most 15 of them. Each new message starts a timer that makes a status-bar icon
 * blink between red and white. Clicking the icon opens the message panel in the right region, or
 * activates it if it is already open. InitBarStaticItem must run before messages arrive, because
 * the blinking changes that icon. ImageConverter picks the icon colour for each message type.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using MahApps.Metro.IconPacks;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Controls;
using System.Windows;
using Unity;
using AlriVik.Frame;
using System.Threading;
using AlriVik.Infrastucture.Utility;
using System.Windows.Data;
using System.Windows.Media;
using AlriVik.Resource;
using ZALRIZA.AppBase.Notify;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.FrameCore.OperateMsg
{
    public class OperatePageViewModel : PageViewModel
    {
        public const string ViewName = "通知";
        public const string ListeningTopic = "InfoLog";

        public override FrameworkElement View
        {
            get => _View ?? (_View = CardView);
            set => _View = value;
        }

        private Controls.Grid CardView { get; set; }

        ObservableCollection<object> _Source;
        private ObservableCollection<object> Source =>
            _Source ?? (_Source = new ObservableCollection<object>());

        /// <summary>
        /// Every read builds a new menu. Its "clear" command empties the bound list.
        /// </summary>
        public List<MenuItem> CardLeftMenus => new List<MenuItem>()
        {
            new MenuItem()
            {
                Header = "清空",
                Command = new DelegateCommand(()=>
                {
                    Source.Clear();
                }) 
            }
        };

        BarButtonItem item_MessageAlert;
        private readonly BaseShell Shell;
        public OperatePageViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            CardView = CreateGridExtension.CreateGrid<Controls.Grid>("pack://application:,,,/ZALRIZA.AppBase;component/FrameCore/OperateMsg/OperateMsg.grid.xaml", null);

            // A due time of -1 keeps the timer stopped until Change is called. Its 500 ms period
            // is never used, because every start passes 300 ms.
            timerThr = new Timer(c =>
            {
                flashLightning();
            }, null, -1, 500);

            Shell = Container.Resolve<BaseShell>();
            View.Name = ViewName;
            Name = ViewName;
            View.DataContext = this;

            CardView.ViewTable.IndicatorWidth = 0;
            CardView.ViewTable.ShowColumnHeaders = false;
            CardView.ItemsSource = Source;

            // Inserting at index 0 keeps the newest message on top. Change(0, 300) restarts the
            // blinking right away, even if it was already running.
            NotifyClient.Listening<FrameMsg>(ListeningTopic, ListeningTopic, m =>
            {
                Source.Insert(0 , m);
                //消息警告
                timerThr.Change(0, 300);
                MaxDataItem();
            });
        }

        private void MaxDataItem()
        {
            // One removal per message is enough because one item is added each time. With 15
            // items, a new message makes 16, and the oldest is dropped to return to 15.
            if (Source.Count > 15)
            {
                Source.RemoveAt(Source.Count - 1);
            }
        }

        #region 闪烁事件
        Timer timerThr;

        int timerThrCount;
        /// <summary>
        /// The callback arrives on a thread-pool thread, so the counter and glyph are updated
        /// inside DispatcherUtil.Invoke. Odd ticks are red and even ticks white, so ticks 1 to 5 go
        /// red, white, red, white, red. Tick 5 stops the timer and resets the count, leaving the
        /// icon red until it is clicked.
        /// </summary>
        private void flashLightning()
        {
            DispatcherUtil.Invoke(() =>
            {
                timerThrCount ++;
                if(timerThrCount %2 == 0)
                {
                    item_MessageAlert.Glyph = AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(PackIconMaterialKind.Message , Brushes.White);
                }
                else
                {
                    item_MessageAlert.Glyph = AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(PackIconMaterialKind.Message, Brushes.Red);
                }
                if (timerThrCount >= 5)
                {
                    timerThr.Change(Timeout.Infinite,0);
                    timerThrCount = 0; 
                }
            });
        }
        #region IC----执行按钮操作
        public void InitBarStaticItem()
        {
            // The icon sits at the far end of the status bar and starts white.
            item_MessageAlert = new BarButtonItem() { BarItemDisplayMode = BarItemDisplayMode.ContentAndGlyph, Alignment = BarItemAlignment.Far };
            item_MessageAlert.Glyph = AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(PackIconMaterialKind.Message, Brushes.White);
            this.Shell.StatusBar.Items.Add(item_MessageAlert);
            item_MessageAlert.BeforeCommandExecute += OnMessageAlertClick;
        }
        /// <summary>
        /// When the panel is not in the layout yet, it is shown in "RegionRight", looked up again
        /// and locked as closable, auto-hidden and unable to dock, drag, drop or float. Either way
        /// it is activated and the icon is reset to white.
        /// </summary>
        void OnMessageAlertClick(object s, ItemClickEventArgs e)
        {
            var view = Shell.GetLayoutPanelByName(ViewName) as LayoutPanel;
            if (view == null)
            {
                Shell.ShowRegionView("RegionRight", this);
                view = Shell.GetLayoutPanelByName(ViewName) as LayoutPanel;
                view.AllowClose = true;
                view.AutoHidden = true;
                view.AllowDock = false;
                view.AllowDrag = false;
                view.AllowDrop = false;
                view.AllowFloat = false;
                Shell.DockLayoutManager.Activate(view);
            }
            else
            {
                Shell.DockLayoutManager.Activate(view);
            }
            item_MessageAlert.Glyph = AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(PackIconMaterialKind.Message, Brushes.White);
        }
        #endregion
        #endregion
    }

    public class ImageConverter : IValueConverter
    {
        /// <summary>
        /// A null value and any type other than Warg or Error give a green icon, Warg gives orange,
        /// and Error gives red. ConvertBack throws, so only one-way bindings work.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(PackIconMaterialKind.InformationOutline, Brushes.Green);
            switch ((EnumMsgType)value)
            {
                case EnumMsgType.Warg:
                    return AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(PackIconMaterialKind.InformationOutline, Brushes.Orange);
                case EnumMsgType.Error:
                    return AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(PackIconMaterialKind.InformationOutline, Brushes.Red);
                default:
                    return AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(PackIconMaterialKind.InformationOutline, Brushes.Green);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
