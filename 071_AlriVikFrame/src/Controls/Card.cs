/*
 * Shows bound rows as DevExpress cards holding a thumbnail and a name, resizable with Ctrl plus
 * the mouse wheel. The constructor configures a CardView, loads its card and header templates from
 * a resource dictionary and binds the selected item to FocusedRow. InitializedCommand binds each
 * ImageEdit or TextBlock passed to it to the row's Thumbnail or Name, then forwards it to
 * DoInitialized. Setting Size, directly or through ThumbnailZoom, calls ChangeSize to resize the
 * elements found in the control.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Prism.Commands;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using AlriVik.Infrastucture.Common;

namespace AlriVik.Frame.Controls
{
    public class Card:GridControlBase
    {
        public Card()
        {
            // In the designer the constructor stops here, so no view, binding or handler is set
            // up.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            
            var tview = new DevExpress.Xpf.Grid.CardView();

            tview.IsColumnChooserVisible = false;
            tview.SeparatorThickness = 0;
            tview.CardLayout = CardLayout.Rows;
            tview.ShowCardExpandButton = false;
            tview.ShowColumnHeaders = false;
            tview.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            tview.ShowGroupedColumns = false;
            tview.ShowGroupPanel = false;
            tview.SearchPanelAllowFilter = true;
            tview.ShowSearchPanelMode = ShowSearchPanelMode.Never;
            tview.NavigationStyle = GridViewNavigationStyle.Row;
            
            tview.CardTemplate = XmlUtil.ResourceDictionaryFromUri<DataTemplate>("/AlriVik.Frame;component/Controls/GridTable/Templates/GridCardTemplates.xaml", "cardTemplate");
            tview.CardHeaderTemplate = XmlUtil.ResourceDictionaryFromUri<DataTemplate>("/AlriVik.Frame;component/Controls/GridTable/Templates/GridCardTemplates.xaml", "cardHeaderTemplate");
            
            // Two-way, so selecting a card updates FocusedRow on the data context, and setting
            // FocusedRow selects the card.
            this.SetBinding(Card.SelectedItemProperty, new Binding("FocusedRow") { Mode = BindingMode.TwoWay, NotifyOnSourceUpdated = true });

            this.PreviewMouseWheel += (s, e) =>
            {
                // Only the left Ctrl key enables zooming; the sign of the wheel delta picks the
                // direction.
                if (Keyboard.IsKeyDown(Key.LeftCtrl))
                    this.ThumbnailZoom(e.Delta);
            };

            // Objects of any other type get no binding but still reach DoInitialized.
            InitializedCommand = new DelegateCommand<object>(o =>
            {
                switch (o)
                {
                    case ImageEdit imgEdit:
                        imgEdit.SetBinding(ImageEdit.EditValueProperty, new Binding("Row.Thumbnail") { Mode = BindingMode.OneWay });
                        break;
                    case TextBlock txtBlock:
                        txtBlock.SetBinding(TextBlock.TextProperty, new Binding("Row.Name") { Mode = BindingMode.OneWay });
                        break;
                }

                this.DoInitialized?.Invoke(o);
            });
            this.View = tview;
        }

        public DelegateCommand<object> InitializedCommand { get; set; }
        public Action<object> DoInitialized { get; set; }

        private int _Size = 100;
        public int Size
        {
            get => _Size;
            set
            {
                _Size = value;
                ChangeSize();
            }
        }

        /// <summary>
        /// Each step is 24 plus a truncated tenth of Size, but the limit check looks only at Size
        /// plus or minus 24. From 100, a step up gives 100 + 24 + 10 = 134 and a step down gives
        /// 100 - 34 = 66. At 60 a step down gives 60 - 30 = 30, while at 48 nothing changes, since
        /// 48 - 24 is not above 24.
        /// </summary>
        private int ThumbnailZoom(int Delta)
        {
            var nsize = 24;
            if (Delta > 0)
            {
                if (this.Size + nsize >= 1000)//放大
                    return this.Size;
                this.Size += nsize + (int)(this.Size * 0.1);
            }
            else
            {
                if (this.Size - nsize <= 24)//缩小
                    return this.Size;
                this.Size -= nsize + (int)(this.Size * 0.1);
            }
            return this.Size;
        }
        /// <summary>
        /// Acts only on elements present now: images become Size square and text blocks Size wide.
        /// </summary>
        private void ChangeSize()
        {
            var imageList = this.GetElementsForType<ImageEdit>();
            var textList = this.GetElementsForType<TextBlock>();
            imageList.ForEach(m =>
            {
                m.Width = this.Size;
                m.Height = this.Size;
            });
            textList.ForEach(m =>
            {
                m.Width = this.Size;
            });
        }
    }
}
