/*
 * Hosts a TX Text Control editor as a WPF view of a word-processor model: it loads and saves the
 * model's RTF file, creates the overlay and its view model on first load, and switches between
 * read-only overlay mode and free editing. Host code calls SetModel, then ViewOpen and ViewClose.
 * Model reloads arrive through ModelNotification and storage saves through FileStorageEvent, and
 * both close overlays through overlayViewModel. The control can be placed in a native window via
 * Embed, and Dispose releases the model, options, observers, storage listener and overlay view
 * model.
 */
using DataModelTypes;
using FileStorageUnit;
using Cyvevia.Engines.ReportCompiler;
using CYVEVIAMessagesUnit;
using TorvaVio;
using CYVEVIAModelUnit;
using PelviZo;
using CYVEVIAViewUnit;
using SimpleObjects;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using TXTextControl;
using TXTextControl.WPF;
using WordProcessorModelManagerUnit;
using WordProcessorModelManagerSettingsUnit;
using WordProcessorModelUnit;
using WordProcessorViewOptionsUnit;
using Borland.Vcl;
using System.Threading;
using System.Windows.Threading;
using System.IO;

namespace WpTextControlView
{
    /// <summary>
    /// Interaction logic for WpUserControl.xaml
    /// </summary>
    public partial class WpUserControl : UserControl, IMEPView, IMEPModelNotification, IDisposable, INotifyPropertyChanged
    {
        private const string WaterMarkName = "Watermark";

        /// <summary>
        /// Candidate widths returned by GetMaxWidthPx for each page orientation and size class.
        /// </summary>
        private const int wpWidthLandScapeA4 = 1400;
        private const int wpWidthPortaitA4 = 1100;
        private const int wpWidthLandScapeA3 = 1800;
        private const int wpWidthPortaitA3 = 1400;

        private WpTxtControlCommands wpCommands;
        private TWordProcessorModel model;
        private TWordProcessorViewOptions options;
        private bool viewOpened = false;
        private IInterfaceList observers;
        private HwndSource hwndsource = null;
        /// <summary>
        /// Null until the first Loaded event creates the overlay, and it stays null when
        /// options.Hidden is set.
        /// </summary>
        private WpTextControlOverlayViewModel overlayViewModel = null;
        private bool disposed = false;
        private bool loaded = false;
        /// <summary>
        /// False marks an RTF load that LoadModelFile deferred until the next Loaded event.
        /// </summary>
        private bool modelFileLoaded = false;
        private double maxPageWidthPx;
        private bool embeddedInWinControl = false;

        /// <summary>
        /// Rounds up to the next multiple of 10: 95 becomes 100, and 100 becomes 110.
        /// </summary>
        private void IncreaseZoomHandler(object sender, ExecutedRoutedEventArgs e)
        {
            this.TextControl.ZoomFactor += 10 - (this.TextControl.ZoomFactor % 10);
        }

        /// <summary>
        /// Rounds down to the previous multiple of 10: 95 becomes 90, and 100 becomes 90.
        /// </summary>
        private void DecreaseZoomHandler(object sender, ExecutedRoutedEventArgs e)
        {
            this.TextControl.ZoomFactor -= this.TextControl.ZoomFactor % 10 != 0 ? this.TextControl.ZoomFactor % 10 : 10;
        }

        public WpTextControlOverlayViewModel OverlayViewModel
        {
            get { return overlayViewModel; }
        }

        /// <summary>
        /// Registers with the storage event manager singleton; Dispose removes this listener again.
        /// </summary>
        public WpUserControl()
        {
            InitializeComponent();
            wpCommands = new WpTxtControlCommands(this);
            observers = new TInterfaceList();
            this.ContentTextControlOverlay.Content = null;

            TFileStorageEventManager.GetInstance().AddListener(FileStorageEvent);
        }

        protected void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// True only when value is a TMEPStorageUnit whose Id equals that of the model's storage
        /// unit; false when there is no model.
        /// </summary>
        private bool isEqualStorageUnit(object value)
        {
            if (model != null)
            {
                TMEPStorageUnit modelStorageUnit = (model.ModelManager as TWordProcessorModelManager).StorageUnit;
                return value is TMEPStorageUnit && (value as TMEPStorageUnit).Id == modelStorageUnit.Id;
            }
            return false;
        }
        /// <summary>
        /// On Save for this model's storage unit, AutoSaving is set at once and the adorner cleanup
        /// is queued to the UI dispatcher. SaveCompleted for the same unit clears AutoSaving, and
        /// events for other storage units are ignored.
        /// </summary>
        public void FileStorageEvent(TFileStorageEventType eventType, object value)
        {
            switch (eventType)
            {
                case TFileStorageEventType.Save:
                    if ((overlayViewModel != null) && isEqualStorageUnit(value))
                    {
                        overlayViewModel.AutoSaving = true;
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                       {
                           // Checked again because Dispose may have cleared overlayViewModel
                           // before the queued action runs.
                           if (overlayViewModel != null)
                           {
                               overlayViewModel.ClearButtonAdorners();
                               overlayViewModel.Close(false);
                           }
                       })
                        );
                    }
                    break;
                case TFileStorageEventType.SaveCompleted:
                    if ((overlayViewModel != null) && isEqualStorageUnit(value))
                    {
                        overlayViewModel.AutoSaving = false;
                    }

                    break;
            }

        }

        /// <summary>
        /// Set once the overlay exists in TextControlLoaded, so waiting code can block until then;
        /// it is not reset here and is disposed in Dispose.
        /// </summary>
        public ManualResetEvent TextControlOverlayCreated = new ManualResetEvent(false);

        /// <summary>
        /// Needs a presentation source, so it has an effect only once the control is in a visual
        /// tree. Example: with TransformToDevice.M11 of 1.25 and a screen DpiX of 120, DpiX becomes
        /// 1440 * 1.25 / 120 = 15.
        /// </summary>
        private void InitOverlayMetrix()
        {
            if (overlayViewModel != null)
            {
                PresentationSource source = PresentationSource.FromVisual(this);
                if ((source != null) && (source.CompositionTarget != null))
                {
                    var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
                    overlayViewModel.DpiX = 1440.0 * source.CompositionTarget.TransformToDevice.M11 / g.DpiX;
                    overlayViewModel.DpiY = 1440.0 * source.CompositionTarget.TransformToDevice.M22 / g.DpiY;
                    overlayViewModel.TransformToDeviceM11 = source.CompositionTarget.TransformToDevice.M11;
                    overlayViewModel.TransformToDeviceM22 = source.CompositionTarget.TransformToDevice.M22;
                }
            }
        }

        /// <summary>
        /// Sends vcUpdateTitle to every observer, but only when a model with a non-null title is
        /// set.
        /// </summary>
        private void UpdateTitle()
        {
            if ((model != null) && (model.Title != null))
            {
                TStringObject value = new TStringObject(model.Title);
                TMEPView.NotifyObservers(observers, TMEPViewCommand.vcUpdateTitle, value);
            }
        }

        /// <summary>
        /// With the do-not-compile option shown, read-only options hide the editing checkbox and
        /// lock commands. Otherwise the checkbox shows the model's stored do-not-compile setting,
        /// and commands are read-only while it is unchecked. Without that option, read-only follows
        /// options, or is false when model or options are missing.
        /// </summary>
        private void UpdateReadOnlyState()
        {
            if ((model != null) && (options != null) && (options.ShowDoNotCompileOption))
            {
                if (options.ReadOnly)
                {
                    GridAllowEditing.Visibility = Visibility.Collapsed;
                    WpCommands.ReadOnly = true;
                }
                else
                {
                    GridAllowEditing.Visibility = options.ShowDoNotCompileOption ? Visibility.Visible : Visibility.Collapsed;
                    AllowEditingCheckBox.IsChecked = (model.ModelManager as TWordProcessorModelManager).Settings.DoOnGetDoNotCompile(model);
                    // A null checkbox state counts as checked, so commands stay editable.
                    WpCommands.ReadOnly = !(AllowEditingCheckBox.IsChecked ?? true);
                }

            }
            else
            {
                GridAllowEditing.Visibility = Visibility.Collapsed;
                if ((model != null) && (options != null))
                {
                    WpCommands.ReadOnly = options.ReadOnly;
                }
                else
                {
                    WpCommands.ReadOnly = false;
                }
            }
        }

        public TWordProcessorViewOptions Options
        {
            get { return options; }
            set { options = value; }
        }

        public WpTxtControlCommands WpCommands
        {
            get { return wpCommands; }
        }

        /// <summary>
        /// Shows toolbar, rulers and status bar whenever options exist, turns off table gridlines
        /// and focuses the editor.
        /// </summary>
        private void InitInLoaded()
        {
            if (options != null)
            {
                UpdateElementsVisible(true);
            }
            HideTableGridlines();

            TextControl.Focus();
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public double MaxPageWidthPx 
        { 
            get{ return maxPageWidthPx; }
            set 
            {
                maxPageWidthPx = value;
                this.NotifyPropertyChanged("MaxPageWidthPx");
            }
        }

        /// <summary>
        /// Returns the largest candidate over all sections, or 0 with no sections. A page counts as
        /// big when its larger side exceeds 1500. Landscape gives 1800 when big and 1400 otherwise;
        /// portrait gives 1400 when big and 1100 otherwise.
        /// </summary>
        private int GetMaxWidthPx()
        {
            int result = 0;
            foreach (Section section in this.TextControl.Sections)
            {
                bool isBigPage = Math.Max(section.Format.PageSize.Width, section.Format.PageSize.Height) > 1500;
                bool isLandScape = section.Format.PageSize.Width > section.Format.PageSize.Height;
                if (isLandScape)
                {
                    if (isBigPage)
                        result = Math.Max(result, wpWidthLandScapeA3);
                    else
                        result = Math.Max(result, wpWidthLandScapeA4);
                }
                else
                {
                    if (isBigPage)
                        result = Math.Max(result, wpWidthLandScapeA4);
                    else
                        result = Math.Max(result, wpWidthPortaitA4);
                }
                 
            }
            return result;
        }

        /// <summary>
        /// The first Loaded event sets the data context, creates the overlay hidden unless
        /// options.Hidden, loads the RTF and sets focus. Later Loaded events load only when
        /// LoadModelFile deferred a load. options must be set before loading, since it is read
        /// without a null check.
        /// </summary>
        private void TextControlLoaded(object sender, RoutedEventArgs e)
        {
            if (!loaded)
            {
                loaded = true;

                this.DataContext = this;
                
                if (!options.Hidden)
                {
                    WpTextControlOverlay overlay = new WpTextControlOverlay();
                    this.ContentTextControlOverlay.Content = overlay;
                    overlay.Visibility = System.Windows.Visibility.Hidden;
                    overlayViewModel = (overlay.DataContext as WpTextControlOverlayViewModel);

                    if (overlayViewModel != null)
                    {
                        overlayViewModel.TextControlUserControl = this;
                    }

                    InitOverlayMetrix();

                    // Signalled before the overlay visibility is applied and before the RTF is
                    // loaded.
                    this.TextControlOverlayCreated.Set();
                    // Overlay mode is on while commands are read-only.
                    ShowOverlayVisibility(WpCommands.ReadOnly);
                    
                }

                LoadRtfFromModel();
                InitInLoaded();
            }
            if (!modelFileLoaded)
            {
                LoadRtfFromModel();
            }
        }

        /// <summary>
        /// TextControl is made visible for the save and its visibility restored afterwards; nothing
        /// is saved while it is not loaded. The page count is stored as a short.
        /// </summary>
        public void SaveFile()
        {
            Visibility vis = this.TextControl.Visibility;
            this.TextControl.Visibility = Visibility.Visible;
            if (this.TextControl.IsLoaded)
            {
                TextControl.Save(model.RTFFileName, TXTextControl.StreamType.RichTextFormat);
                model.NrOfPagesInDocument = (short)TextControl.Pages;
            }
            this.TextControl.Visibility = vis;
        }

        /// <summary>
        /// When the control is not loaded yet, the load is deferred: modelFileLoaded set to false
        /// makes the next Loaded event call LoadRtfFromModel.
        /// </summary>
        public void LoadModelFile()
        {
            if (IsLoaded)
            {
                LoadRtfFromModel();
                return;
            }
            modelFileLoaded = false;             
        }

        private long Rtf_FileSize(string fileName)
        {
            long len = 0;
            if (File.Exists(fileName))
            {
                FileInfo info = new FileInfo(fileName);
                len = info.Length;
            }
            return len;
        }

        /// <summary>
        /// Marks the file as loaded before anything else, so a missing model also clears a pending
        /// deferred load. After a load, overlay nodes are rebuilt, empty headers and footers are
        /// removed, the context menu handler is attached and MaxPageWidthPx is set to positive
        /// infinity.
        /// </summary>
        private void LoadRtfFromModel()
        {
            modelFileLoaded = true;

            if (model == null)
            {
                return;
            }
            
            LoadSettings loadSettings = new LoadSettings();
            // Field formats the control should recognise while reading the RTF.
            loadSettings.ApplicationFieldFormat = TXTextControl.ApplicationFieldFormat.MSWord | TXTextControl.ApplicationFieldFormat.Heiler | TXTextControl.ApplicationFieldFormat.MSWordTXFormFields;

            try
            {
                TextControl.Load(model.RTFFileName, TXTextControl.StreamType.RichTextFormat, loadSettings);
                if (overlayViewModel != null)
                {
                    overlayViewModel.StartRebuildNodeInfos(model);
                }
            }
            catch (Exception)
            {
                // an exception occurs if no file exits ==> do nothing, we have no file content => do not display any characters (special TX-Overlay characters)
                if (Rtf_FileSize(model.RTFFileName) > 0)
                { // ==> real error if file size bigger 0
                    // Rtf_FileSize returns 0 for a missing file, so a missing file and an empty
                    // file are both swallowed; throw keeps the original stack trace.
                    throw;
                }
            }

            RemoveEmptyHeaderFooter();

            this.TextControl.TextContextMenuOpening += WpUserControl_ContextMenuOpening3;
            MaxPageWidthPx = Double.PositiveInfinity;

        }

        /// <summary>
        /// Matches the localized captions of the top-level menu items whose sub-items
        /// WpUserControl_ContextMenuOpening3 searches.
        /// </summary>
        private bool IsHeader(string aSHeader)
        {
            return aSHeader == "Indsæt" || aSHeader == "Infoga" || aSHeader == "Sett inn";
        }    
        // Denna metod döljer bara kommentarer som finns i textmeny för sektioner (Headers, footers och side note. (klickning i sidhuvud, sidfot och marginalanteckning)
        void WpUserControl_ContextMenuOpening3(object sender, TextContextMenuEventArgs e)
        {
            // Motsvarar Insert
            ReadOnlyCollection<object> dictitems = e.TextContextMenu.ItemContainerGenerator.Items;
            // Only the first "Comment..." entry under the first matching top-level item is
            // collapsed, and the method returns right after it. Headers are cast to string, so
            // they must be text.
            foreach (object item in dictitems)
            {
                // Motsvarar infoga header
                if (item is System.Windows.Controls.MenuItem && IsHeader((string)((item as System.Windows.Controls.MenuItem).Header)))
                {
                    ReadOnlyCollection<object> dictitems2 = (item as System.Windows.Controls.MenuItem).ItemContainerGenerator.Items;
                    foreach (object item2 in dictitems2)
                    {
                        if ((item2 is System.Windows.Controls.MenuItem) && ((string)(item2 as System.Windows.Controls.MenuItem).Header) == "Comment...")
                        {
                            // Denna är för handlagt textmeny
                            (item2 as System.Windows.Controls.MenuItem).Visibility = System.Windows.Visibility.Collapsed;
                            return;
                        }
                        
                    }
            }
        }
        }
        
        /// <summary>
        /// TMEPView.SetModel receives the previous and the new model before the fields are
        /// replaced; o must be a TWordProcessorViewOptions, or options becomes null.
        /// </summary>
        public void SetModel(object m, object o)
        {
            TMEPView.SetModel(this, model, m);

            model = m as TWordProcessorModel;
            options = o as TWordProcessorViewOptions;
        }

        /// <summary>
        /// ReloadDocOnDeactivated closes the overlays, recompiles the document, reloads the RTF and
        /// reports success through a TBooleanObject value. ReloadAllViews is ignored.
        /// </summary>
        public void ModelNotification(object sender, int command, object value)
        {
            switch (command)
            {
                case (int)TMEPModel.TMEPReloadViews.ReloadDocOnDeactivated:
                    if (overlayViewModel != null)
                    {
                        overlayViewModel.Close(true);
                    }

                    // Target and scroll location are read before the reload; the old scroll
                    // location is restored only when a document target existed.
                    TXTextControl.DocumentTarget nearestTarget = GetNearestTarget(this.TextControl.InputPosition.TextPosition + 1);
                    Point location = this.TextControl.ScrollLocation;
                    model.CompileDoc();
                    LoadModelFile();
                    TBooleanObject processed = value as TBooleanObject;
                    if (processed != null)
                    {
                        processed.Value = true;
                    }
                    if (nearestTarget != null)
                    {
                        this.TextControl.ScrollLocation = location;
                    }
                    break;
                case (int)TMEPModel.TMEPReloadViews.ReloadAllViews:
                    break;
            }
        }

        public void AddObserver(IMEPViewObserver observer)
        {
            observers.Add(observer);
        }

        /// <summary>
        /// Releases the native host window created by Embed; embeddedInWinControl stays set.
        /// </summary>
        public void Disembed()
        {
           if (hwndsource != null)
            {
                hwndsource.Dispose();
                hwndsource = null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Creates a native child window of container, sized to it and placed at its origin, and
        /// makes this control its root visual. A previous host window is disposed first, so only
        /// one exists. ViewOpen then runs InitInLoaded on each open.
        /// </summary>
        public void Embed(TWinControl container)
        {
            if (hwndsource != null)
            {
                hwndsource.Dispose();
                hwndsource = null;
            }

            HwndSourceParameters parameters = new HwndSourceParameters(this.ToString());
            parameters.PositionX = 0;
            parameters.PositionY = 0;
            parameters.Height = container.Height;
            parameters.Width = container.Width;
            parameters.ParentWindow = (IntPtr)(container.Handle).ToInt32();
            parameters.WindowStyle = 1342242816;
            hwndsource = new HwndSource(parameters);
            hwndsource.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            hwndsource.RootVisual = this;

            embeddedInWinControl = true;
        }

        public void FreeInterface(out object objectReference)
        {
            objectReference = this;
        }

        public object GetInstance()
        {
            return this;
        }

        public object GetModel()
        {
            return model;
        }

        public void RemoveObserver(IMEPViewObserver observer)
        {
            observers.Remove(observer);
        }

        public void SaveDataToModel()
        {
            SaveFile();
        }

        /// <summary>
        /// Saves only when the view was open with a model; the view always ends up closed.
        /// </summary>
        public void ViewClose(TViewResult modalViewResult)
        {
            if (viewOpened && (model != null))
            {
                SaveFile();
            }
            viewOpened = false;
        }

        /// <summary>
        /// The document is compiled only on the transition from closed to open.
        /// </summary>
        public void ViewOpen()
        {
            if (!viewOpened && (model != null))
            {
                model.CompileDoc();
            }
            viewOpened = true;
            UpdateTitle();
            UpdateReadOnlyState();

            if (embeddedInWinControl) InitInLoaded();
        }

        /// <summary>
        /// Returns the last target in enumeration order whose Start is at most start, falling back
        /// to the first target, or null when there are no targets. Example: for targets starting at
        /// 10, 40 and 80, start 50 gives the target at 40, and start 5 gives the one at 10.
        /// </summary>
        public DocumentTarget GetNearestTarget(int start)
        {
            if (TextControl.DocumentTargets != null)
            {
                DocumentTarget target = null;
                foreach (DocumentTarget target2 in TextControl.DocumentTargets)
                {
                    if (target == null)
                    {
                        target = target2;
                    }
                    else if (target2.Start <= start)
                    {
                        target = target2;
                    }
                }
                return target;
            }
            return null;
        }

        /// <summary>
        /// Builds one text line per row, each cell followed by separator, then removes the table
        /// and inserts each line plus a line break at the selection. Cells are read from
        /// TextControl.Tables.GetItem(); table only supplies the row count. Example: rows a,b and
        /// c,d with separator ";" give "a;b;" and "c;d;".
        /// </summary>
        public void ConvertTableToText(Table table, string separator)
        {
            if (table == null)
            {
                return;
            }
            string text = string.Empty;
            string[] textRows = new string[table.Rows.Count];
            int row = 1;
            foreach (TableCell tableCell in TextControl.Tables.GetItem().Cells)
            {
                // Cells are expected to arrive row by row; a new row number stores the text
                // collected so far in its 1-based slot.
                if (tableCell.Row != row)
                {
                    textRows.SetValue(text, row - 1);
                    text = "";
                }

                text = text + tableCell.Text + separator;
                row = tableCell.Row;
            }
            textRows.SetValue(text, row - 1);


            TextControl.Tables.Remove();

            foreach (string textRow in textRows)
            {
                TextControl.Selection.Text = textRow + "\r\n";
            }
        }

        /// <summary>
        /// Call before adding a watermark so its edits do not flag model changes; FinalizeWatermark
        /// restores the handler afterwards.
        /// </summary>
        public void InitWatermark()
        {
            TextControl.Changed -= this.TextControlChanged;
        }

        public void FinalizeWatermark(WpWatermark wpWatermark)
        {
            wpWatermark.RemoveWatermarkImages(TextControl);
            TextControl.Changed += this.TextControlChanged;
        }

        /// <summary>
        /// Any document change marks the model as changed by the user.
        /// </summary>
        private void TextControlChanged(object sender, EventArgs e)
        {
            if (model != null)
            {
                model.UserChanges = true;
                model.AnythingChanged = true;
            }
        }

        /// <summary>
        /// Removes all headers and footers only when every one in every section holds a single
        /// empty line. The first one with text or more than one line ends the method with nothing
        /// removed. Lines is indexed from 1.
        /// </summary>
        private void RemoveEmptyHeaderFooter()
        {
            bool empyHeaderFooter = false;
            if (TextControl.Sections != null)
            {
                foreach (Section section in TextControl.Sections)
                {
                    foreach (HeaderFooter headerFooter in section.HeadersAndFooters)
                    {
                        if (headerFooter.Lines.Count == 1)
                        {
                            if (headerFooter.Lines[1].Text == "")
                            {
                                empyHeaderFooter = true;
                                continue;
                            }

                            return;
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                if (empyHeaderFooter)
                {
                    TextControl.HeadersAndFooters.Remove(HeaderFooterType.All);
                }

            }
        }

        /// <summary>
        /// Prompts before leaving or entering edit mode, and a Yes answer puts the checkbox back to
        /// its state before the click and returns. Otherwise overlay mode follows the unchecked
        /// state and the do-not-compile setting is stored. The document is then compiled when
        /// unchecked; when checked, RemoveBookmarksParser runs on the RTF file before it is
        /// reloaded.
        /// </summary>
        private void AllowEditingCheckBoxClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (model != null)
            {
                // These run before the prompts, so they take effect even when the click is
                // reverted.
                options.ShowToolbarAndRulers = AllowEditingCheckBox.IsChecked ?? true;
                UpdateElementsVisible(true);
                TWordProcessorModelManager m = (model.ModelManager as TWordProcessorModelManager);
                
                if ((AllowEditingCheckBox.IsChecked.Value == false) && 
                    (TMEPMessages.AskMsg(1260, 
                        WpTextControlView.Properties.Resources.Msg_LeaveEditMode, 
                        TAskMsgBtn.ambBtnYesNo) == TAskMsgResult.amrYes))
                {
                    AllowEditingCheckBox.IsChecked = true;
                    return;
                }

                if ((AllowEditingCheckBox.IsChecked.Value == true) && 
                    (TMEPMessages.AskMsg(1261, 
                        WpTextControlView.Properties.Resources.Msg_EnterEditgMode, 
                        TAskMsgBtn.ambBtnYesNo) == TAskMsgResult.amrYes))
                {
                    AllowEditingCheckBox.IsChecked = false;
                    return;
                }
                // Reads as (!IsChecked) ?? false: the overlay is on when unchecked, and off when
                // checked or null.
                bool isOverlay = !AllowEditingCheckBox.IsChecked ?? false;
                ShowOverlayVisibility(isOverlay);

                if (m != null)
                {
                    var settingDoNotCompile = AllowEditingCheckBox.IsChecked ?? false;
                    m.Settings.DoOnSetDoNotCompile(model, settingDoNotCompile);
                }
                UpdateReadOnlyState();
                if ((AllowEditingCheckBox.IsChecked ?? true) == false)
                {
                    model.CompileDoc();
                }
                else
                {
                    ReportCompilerManager.RemoveBookmarksParser(model.RTFFileName);    

                    LoadModelFile();
                }
            }
        }

        /// <summary>
        /// The handler is removed first, so repeated calls never attach TextControlMouseMove twice;
        /// overlayViewModel must exist here.
        /// </summary>
        private void ShowOverlayVisibility(bool visible)
        {
            TextControlWrapper.MouseMove -= overlayViewModel.TextControlMouseMove;
            if (visible)
            {
                overlayViewModel.TextControlUserControl.ContentTextControlOverlay.Visibility = System.Windows.Visibility.Visible;
                TextControlWrapper.MouseMove += overlayViewModel.TextControlMouseMove;
            }
            else
            {
                overlayViewModel.TextControlUserControl.ContentTextControlOverlay.Visibility = System.Windows.Visibility.Hidden;
                overlayViewModel.ClearButtonAdorners();
                TextControlWrapper.MouseMove -= overlayViewModel.TextControlMouseMove;
            }
        }

        private void UpdateElementsVisible(bool editableDocument)
        {
            ButtonBar.Visibility = editableDocument ? Visibility.Visible : Visibility.Collapsed;
            HorizonRulerBar.Visibility = editableDocument ? Visibility.Visible : Visibility.Collapsed;
            VerticalRulerBar.Visibility = editableDocument ? Visibility.Visible : Visibility.Collapsed;
            GridStatusBar.Visibility = editableDocument ? Visibility.Visible : Visibility.Collapsed;
        }

        private void HideTableGridlines()
        {
            if (TextControl.Tables != null)
            {
                TextControl.Tables.GridLines = false;
            }
        }
        
        /// <summary>
        /// Forwards the event only once the overlay view model exists, as does the mouse wheel
        /// handler below.
        /// </summary>
        private void WpUserControlOnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (overlayViewModel != null)
            {

                overlayViewModel.ParentContainerChangedSize(e);
            }
        }

        private void WpUserControlOnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (overlayViewModel != null)
            {
                
                overlayViewModel.ParentContainerMouseWheelEvent(e);
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. Model and options are freed here, and
        /// removing the storage listener stops the singleton manager from calling FileStorageEvent
        /// after disposal.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                if (hwndsource != null)
                {
                    hwndsource.Dispose();
                    hwndsource = null;
                }
                wpCommands = null;
                if (model != null)
                {
                    model.Free();
                    model = null;
                }
                if (options != null)
                {
                    options.Free();
                    options = null;
                }
                observers.Clear();
                TFileStorageEventManager.GetInstance().RemoveListener(FileStorageEvent);
                observers = null;
                if (overlayViewModel != null)
                {
                    overlayViewModel.Dispose();
                    overlayViewModel = null;
                }

                TextControlOverlayCreated.Dispose();
            }

            disposed = true;
        }

        #endregion

        protected void Test()
        {
            // just test some control properties

            var inputFormatFields = TextControl.InputFormat.GetType().GetFields(BindingFlags.Public |
                                                                BindingFlags.Instance |
                                                                BindingFlags.NonPublic);

            var inputFormatMethods = TextControl.InputFormat.GetType().GetMethods(BindingFlags.Public |
                                                                BindingFlags.Instance |
                                                                BindingFlags.NonPublic);

            var textControlFields = TextControl.GetType().GetFields(BindingFlags.Public |
                                                                BindingFlags.Instance |
                                                                BindingFlags.NonPublic);
            var textControlMethods = TextControl.GetType().GetMethods(BindingFlags.Public |
                                                                BindingFlags.Instance |
                                                                BindingFlags.NonPublic);
        }


        /// <summary>
        /// Detaches TextControl, by reflection on framework internals, from the
        /// InputLanguageManager's InputLanguageChanged handlers, from pending
        /// ValueChangedEventManager entries for InputFormat, and from each PropertyDescriptor's
        /// value-changed handler table for InputFormat. If any of these private members is absent,
        /// GetField, GetType or GetProperty returns null and the following call throws.
        /// </summary>
        protected void DisposeTextControl()
        {

            // unregister TXTexcontrol from input-language-change-event with the attention to pending bindings (see below MS.Internal.Data.ValueChangedEventManager)
            var tm = System.Windows.Input.InputLanguageManager.Current.GetType();
            FieldInfo fieldinfo = tm.GetField("_InputLanguageChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            InputLanguageEventHandler del = (InputLanguageEventHandler)(fieldinfo.GetValue(InputLanguageManager.Current));
            var mi = del.GetType().GetMethod("GetInvocationList"); 
            var invocationList = mi.Invoke(del, new object[0]) as Delegate[];
            // Walks the invocation list array from the end, removing each handler whose target is
            // this TextControl.
            for (int i = invocationList.Length -1; i >= 0; i--)
                if (invocationList[i].Target == TextControl)
                {
                    InputLanguageEventHandler ilh = (InputLanguageEventHandler)invocationList[i];
                    InputLanguageManager.Current.InputLanguageChanged -= ilh;
                }

            // remove bindings pending in ValueChangedEventManager
            var assembly = System.Reflection.Assembly.GetAssembly(typeof(System.Windows.FrameworkElement));
            var type = assembly.GetType("MS.Internal.Data.ValueChangedEventManager");
            var prop = type.GetProperty("CurrentManager", BindingFlags.NonPublic | BindingFlags.Static);
            var getMethod = prop.GetGetMethod(nonPublic: true);
            object obj = getMethod.Invoke(null, null);
            var mi2 = type.GetMethod("Remove", BindingFlags.NonPublic | BindingFlags.Instance);
            var inputFormat = TextControl.InputFormat;
            mi2.Invoke(obj, new object[] { inputFormat });    

            // unregister TXTControl.txtcontrolWrapper from TXTextControl.InputFormat ValueChange
            // fix for crash when closing one NmApp having multible NmEditors opened 
            TXTextControl.InputFormat ifFix = TextControl.InputFormat;
            FieldInfo fi = typeof(PropertyDescriptor).GetField("valueChangedHandlers", BindingFlags.NonPublic | BindingFlags.Instance);

            PropertyDescriptorCollection pdCol = System.ComponentModel.TypeDescriptor.GetProperties(ifFix);
            foreach (PropertyDescriptor pd in pdCol)
            {
                System.Collections.Hashtable handler = (System.Collections.Hashtable)fi.GetValue(pd);
                handler?.Remove(ifFix);
            }
        }

        private void TextControl_OnKeyDown(object sender, KeyEventArgs e)
        {
            ReadOnlyWarning();
        }

        /// <summary>
        /// Runs on each key press and warns only in read-only mode. With the do-not-compile option
        /// shown and options not read-only, it shows message 1259 with Msg_AskToEdit and its action
        /// text; otherwise it shows message 1258 with Msg_NoEditAllowed.
        /// </summary>
        private void ReadOnlyWarning()
        {
            if (wpCommands.ReadOnly)
            {
                if (options != null && options.ShowDoNotCompileOption && !options.ReadOnly)
                {
                    TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 1259,
                                WpTextControlView.Properties.Resources.Msg_AskToEdit,
                                WpTextControlView.Properties.Resources.Msg_AskToEditAction, "");
                    return;
                }

                TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 1258,
                                    WpTextControlView.Properties.Resources.Msg_NoEditAllowed,
                                    "", "");
            }
        }
    }
}
