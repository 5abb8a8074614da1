/*
 * Drives a hover overlay for a TX Text Control WPF editor. When the mouse moves over bookmarked
 * text, the overlay finds the bookmark target at the input position and turns that bookmark's
 * actions, supplied by the bookmark manager, into commands. It then draws rectangles around the
 * hovered paragraph, its node and its edit section, and places buttons beside them as adorners or
 * positioned buttons. StartRebuildNodeInfos runs on a background worker: it reads the control's
 * document targets and the model's RTF file, then groups paragraphs into nodes and sections; the
 * updatingNodeInfo event holds back hovering and bookmark lookups until that rebuild finishes.
 * TextControlMouseMove posts Show to the dispatcher, and Show computes rectangles through GetRect
 * and ToPixelsRect, then refreshes commands before layout, so button visibility follows the
 * commands found. Close hides everything; it runs on resize, mouse wheel, button clicks and when
 * the timer sees no input for TriggerTimeOutTimeSpan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Borland.Vcl;
using TXTextControl;
using TXTextControl.WPF;
using ILogDataFacadeDelphiUnit;
using BookmarkManagerBaseUnit;
using WordProcessorModelUnit;
using NodeInfo = WpTextControlView.NodeInfoModel;
using Paragraph = TXTextControl.Paragraph;

namespace WpTextControlView
{
    /// <summary>
    /// Implements INotifyPropertyChanged so the overlay's bindings follow the visibility and fade
    /// properties. Implements IDisposable so the global input hook, the timer handler, the adorners
    /// and the wait handle can be released.
    /// </summary>
    public class WpTextControlOverlayViewModel : INotifyPropertyChanged, IDisposable
    {
        #region .: Accesors & Private fields :.

        /// <summary>
        /// Vertical padding in overlay units: UpdateParagraphArea and UpdateSectionArea subtract it
        /// from a rectangle's top and add it once to its height.
        /// </summary>
        public const int VPadding = 3;

        /// <summary>
        /// Horizontal padding added on both sides of the paragraph and section widths, e.g. a
        /// paragraph 200 wide is drawn 206 wide.
        /// </summary>
        public const int HPadding = 3;

        /// <summary>
        /// Inactivity span after which TimerTick closes the overlay. It also becomes the timer's
        /// interval in the constructor, so with the default two seconds a close lands between two
        /// and about four seconds after the last input.
        /// </summary>
        public TimeSpan TriggerTimeOutTimeSpan { get; set; }

        public const int FadeInRequiredTimeLimit = 100;

        // The following constants indicate the policy for drawing the left buttons. The buttons may not end up closer 
        // to the doc than MaximumDistanceFromDocToButtons nor closer to any section rectangle than MinimumDistanceFromSectionsToButtons
        public const int MaximumDistanceFromDocToButtons = 0;
        /// <summary>
        /// With both limits at 0, MaximumDistanceFromDocToButtonsRuleActive and
        /// MinimumDistanceFromSectionsToButtonsRuleActive reduce to comparing the scroll offset, or
        /// the section's left edge, with the width of the left button panel.
        /// </summary>
        public const int MinimumDistanceFromSectionsToButtons = 0;

        /// <summary>
        /// The overlay control whose named parts (rectangles, buttons, stack panels, storyboard
        /// resources) are positioned here. Several layout methods take a parameter of the same
        /// name, which shadows this field inside them.
        /// </summary>
        private readonly WpTextControlOverlay textControlOverlay;
        /// <summary>
        /// Document targets keyed by their start text position, so Values come out in document
        /// order. BuildTargetlist replaces the whole list, and RebuildNodeInfos fills
        /// ParagraphStart and ParagraphEnd for targets that begin a paragraph.
        /// </summary>
        private SortedList<int, TargetItems> targetList = new SortedList<int, TargetItems>();
        /// <summary>
        /// Groups of consecutive bookmarked paragraphs that the bookmark manager puts in the same
        /// node. RebuildNodeInfos replaces the whole list; GetNodeRect reads it.
        /// </summary>
        private List<NodeInfo> nodeInfos = new List<NodeInfo>();
        /// <summary>
        /// Groups of consecutive bookmarked paragraphs in the same edit section, built alongside
        /// nodeInfos and read by GetSectionRect.
        /// </summary>
        private List<NodeInfo> sectionInfos = new List<NodeInfo>();
        /// <summary>
        /// Backing store for CurrentHooveredBookmark. Assigning null appends nothing, so after a
        /// null assignment the property reads as an empty string.
        /// </summary>
        private StringBuilder currentHooveredBookmark = new StringBuilder();
        /// <summary>
        /// Every button visibility starts Collapsed. UpdateCommands collapses the buttons whose
        /// command it did not find, and the Update...Button and UpdateSectionButtons methods set
        /// the others to Visible.
        /// </summary>
        private Visibility insertPageBreakButtonVisibility = Visibility.Collapsed;
        private Visibility removePageBreakButtonVisibility = Visibility.Collapsed;
        private Visibility insertEmptyLineBeforeParagraphButtonVisibility = Visibility.Collapsed;
        private Visibility insertEmptyLineAfterParagraphButtonVisibility = Visibility.Collapsed;
        private Visibility removeEmptyLineButtonVisibility = Visibility.Collapsed;
        private Visibility gotoExternalSourceButtonVisibility = Visibility.Collapsed;
        private Visibility editPageMarginsButtonVisibility = Visibility.Collapsed;
        private Visibility modifyColumnsButtonVisibility = Visibility.Collapsed;
        private Visibility modifyLayoutButtonVisibility = Visibility.Collapsed;
        /// <summary>
        /// Page of the input position when the overlay was last prepared, or -1 after Close.
        /// DoGetSectionNodeRect passes it to NodeInfo to take only the lines of a group on that
        /// page.
        /// </summary>
        private int currentPageNumber = -1;
        /// <summary>
        /// Re-entrancy flag for Show. Being static and ThreadStatic, it is shared by every instance
        /// on the same thread; Show is posted to the application dispatcher, so the flag it checks
        /// is the UI thread's copy.
        /// </summary>
        [ThreadStatic]
        private static bool taskRunning;

        /// <summary>
        /// Started in the constructor and again after each overlay Show lays out; Close stops it.
        /// </summary>
        private DispatcherTimer fadeOutTimer;
        /// <summary>
        /// Divisors that convert TextControl units to overlay units: ToPixelsRect divides by them
        /// and SetInputPosition multiplies by them. They must be set through DpiX and DpiY before
        /// any hover is handled, because at 0 the divisions give infinities.
        /// </summary>
        private double dpiX;
        private double dpiY;
        /// <summary>
        /// Environment.TickCount at the last mouse, keyboard, text or stylus input, recorded by
        /// CurrentOnPreNotifyInput; it stays 0 until the first input arrives.
        /// </summary>
        private int lastActivityTime;
        /// <summary>
        /// Manual-reset event that is signalled while no rebuild is running. It is created
        /// unsignalled, so TextControlMouseMove ignores the mouse until the first
        /// StartRebuildNodeInfos has completed.
        /// </summary>
        private ManualResetEvent updatingNodeInfo;
        private System.Drawing.Point clientOffsetPoint;
        private WpUserControl textControlUserControl;
        /// <summary>
        /// Adorners currently attached to the overlay's adorner layer, each null when its button is
        /// not shown. ClearButtonAdorners and the Update...Button methods remove them and create
        /// them again.
        /// </summary>
        private WpOverlayButtonAdorner insertPageBreakButtonAdorner;
        private WpOverlayButtonAdorner removePageBreakButtonAdorner;
        private WpOverlayButtonAdorner insertEmptyLineBeforeParagraphAdorner;
        private WpOverlayButtonAdorner removeEmptyLineButtonAdorner;
        private WpOverlayButtonAdorner insertEmptyLineAfterParagraphAdorner;
        /// <summary>
        /// Commands built by UpdateCommands from the actions of the bookmark under the mouse. A
        /// null field means the bookmark offered no such action, so its button stays collapsed and
        /// its click handler must not be reached.
        /// </summary>
        private ICommand insertPageBreakCommand;
        private ICommand removePageBreakCommand;
        /// <summary>
        /// True when the page break command came from a TBMPageBreakAction. The insert and remove
        /// page break buttons are then anchored to the paragraph rectangle instead of the node
        /// rectangle.
        /// </summary>
        private bool insertRemovePageBreakCommandIsBmAction;
        private ICommand insertEmptyLineBeforeParagraphCommand;
        private ICommand removeEmptyLineCommand;
        private ICommand insertEmptyLineAfterParagraphCommand;
        private ICommand gotoExternalSourceCommand;
        private ICommand editPageMarginsCommand;
        private ICommand modifyColumnsCommand;
        private ICommand modifyLayoutCommand;
        /// <summary>
        /// Backing fields for SectionFadeIn and SectionFadeOut, which DoGetSectionNodeRect sets
        /// from the page span of the hovered group.
        /// </summary>
        private bool sectionFadeIn;
        private bool sectionFadeOut;
        /// <summary>
        /// Backing fields for the paragraph page-cover flags; GetParagraphRect clears both on every
        /// hover.
        /// </summary>
        private bool paragraphCoversPagesAbove;
        private bool paragraphCoversPagesBelow;
        private bool disposed;
        /// <summary>
        /// While true, Show and every button click handler return without doing anything.
        /// </summary>
        private bool autoSaving;

        /// <summary>
        /// Subscribes to the application-wide InputManager, so input anywhere in the application
        /// counts as activity. It also starts the inactivity timer immediately; Dispose undoes
        /// both. The wait handle starts unsignalled, so hovering stays disabled until a node info
        /// rebuild completes.
        /// </summary>
        public WpTextControlOverlayViewModel(WpTextControlOverlay textControlOverlay)
        {
            this.textControlOverlay = textControlOverlay;

            updatingNodeInfo = new ManualResetEvent(false);
            TriggerTimeOutTimeSpan = new TimeSpan(0, 0, 0, 2, 0);
            InputManager.Current.PreNotifyInput += CurrentOnPreNotifyInput;
            fadeOutTimer = new DispatcherTimer { Interval = TriggerTimeOutTimeSpan };
            fadeOutTimer.Tick += TimerTick;
            fadeOutTimer.Start();
            CurrentTextPartKind = DocumentTextPartKind.Undefined;
            taskRunning = false;
        }

		/// <summary>
		/// Only set to Undefined within this class.
		/// </summary>
		public DocumentTextPartKind CurrentTextPartKind { get; set; }

        #endregion

        #region .: Properties :.

        /// <summary>
        /// Returns the same DispatcherTimer as fadeOutTimer.
        /// </summary>
        public DispatcherTimer Timer
        { get { return fadeOutTimer; } }

        /// <summary>
        /// Most members dereference TextControlUserControl.TextControl without a null check. This
        /// must therefore be set before mouse events, layout or scrolling reach the view model.
        /// </summary>
        public WpUserControl TextControlUserControl
        {
            get { return textControlUserControl; }
            set { SetTextControlUserControl(value); }
        }

        public double DpiX
        {
            get { return dpiX; }
            set { dpiX = value; }
        }

        public double DpiY
        {
            get { return dpiY; }
            set { dpiY = value; }
        }

		/// <summary>
		/// Looked up in the overlay's resources by SetTextControlUserControl once the dispatcher
		/// reaches Loaded priority; it is null until then.
		/// </summary>
		public Storyboard FadingInOverlayGridStoryboard { get; set; }

        /// <summary>
        /// Scale factors that TextControlMouseMove applies to the mouse point before
        /// Paragraphs.GetItem. For example, at 1.25 a point at (100, 40) is looked up at (125, 50).
        /// </summary>
        public double TransformToDeviceM11 { get; set; }

        public double TransformToDeviceM22 { get; set; }

		/// <summary>
		/// Raises PropertyChanged on every set, even when the value is unchanged. UpdateCommands
		/// passes the stored name to each bookmark action's Update.
		/// </summary>
		public string CurrentHooveredBookmark
        {
            get { return currentHooveredBookmark.ToString(); }
            set
            {
				currentHooveredBookmark.Clear();
				currentHooveredBookmark.Append(value);
				OnPropertyChanged("CurrentHooveredBookmark");
            }
        }

        /// <summary>
        /// Each get creates a new RelayCommand. The handler runs whichever command the last
        /// UpdateCommands call cached, not one captured when the RelayCommand was made.
        /// </summary>
        public ICommand EditButtonClickCommand
        { get { return new RelayCommand(EditButtonClickHandler); } }

        public ICommand PageMarginsButtonClickCommand
        { get { return new RelayCommand(PageMarginsButtonClickHandler); } }

        public ICommand InsertPageBreakClickCommand
        { get { return new RelayCommand(InsertPageBreakClickHandler); } }

        public ICommand RemovePageBreakClickCommand
        { get { return new RelayCommand(RemovePageBreakClickHandler); } }

        public ICommand ModifyColumnsButtonClickCommand
        { get { return new RelayCommand(ModifyColumnsButtonClickHandler); } }

        public ICommand ModifyLayoutButtonClickCommand
        { get { return new RelayCommand(ModifyLayoutButtonClickHandler); } }

		/// <summary>
		/// Like the other visibility setters, it raises PropertyChanged unconditionally, so the
		/// overlay's bindings refresh even when the value is unchanged.
		/// </summary>
		public Visibility InsertPageBreakButtonVisibility
        {
            get { return insertPageBreakButtonVisibility; }
            set
            {
                insertPageBreakButtonVisibility = value;
                OnPropertyChanged("InsertPageBreakButtonVisibility");
            }
        }

		public Visibility RemovePageBreakButtonVisibility
        {
            get { return removePageBreakButtonVisibility; }
            set
            {
                removePageBreakButtonVisibility = value;
                OnPropertyChanged("RemovePageBreakButtonVisibility");
            }
        }

        /// <summary>
        /// True when the hovered group begins on an earlier page, or when its rectangle starts
        /// above the visible area. While it is true, UpdateInsertEmptyLineBeforeParagraphButton
        /// keeps the insert-before button hidden; Close clears it.
        /// </summary>
        public bool SectionFadeIn
        {
            get { return sectionFadeIn; }
            set
            {
				sectionFadeIn = value;
                OnPropertyChanged("SectionFadeIn");
            }
        }

        /// <summary>
        /// True when the hovered group continues on a later page; Close clears it.
        /// </summary>
        public bool SectionFadeOut
        {
            get { return sectionFadeOut; }
            set
            {
				sectionFadeOut = value;
                OnPropertyChanged("SectionFadeOut");
            }
        }

        public bool ParagraphCoversPagesAbove
        {
            get { return paragraphCoversPagesAbove; }
            set
            {
				paragraphCoversPagesAbove = value;
                OnPropertyChanged("ParagraphCoversPagesAbove");
            }
        }

        public bool ParagraphCoversPagesBelow
        {
            get { return paragraphCoversPagesBelow; }
            set
            {
				paragraphCoversPagesBelow = value;
                OnPropertyChanged("ParagraphCoversPagesBelow");
            }
        }

		/// <summary>
		/// Does not raise PropertyChanged; the Show method and every click handler read it.
		/// </summary>
		public bool AutoSaving
		{
			get { return autoSaving; }
			set { autoSaving = value;}
		}

		public ICommand InsertEmptyRowBeforeParagraphClickCommand
        { get { return new RelayCommand(InsertEmptyRowBeforeParagraphClickHandler); } }

        public ICommand RemoveEmptyLineClickCommand
        { get { return new RelayCommand(RemoveEmptyLineCommandClickHandler); } }

		public Visibility InsertEmptyLineBeforeParagraphButtonVisibility
        {
            get { return insertEmptyLineBeforeParagraphButtonVisibility; }
            set
            {
                insertEmptyLineBeforeParagraphButtonVisibility = value;
                OnPropertyChanged("InsertEmptyLineBeforeParagraphButtonVisibility");
            }
        }

        public ICommand InsertEmptyRowAfterParagraphClickCommand
        { get { return new RelayCommand(InsertEmptyRowAfterParagraphClickHandler); } }

		public Visibility InsertEmptyLineAfterParagraphButtonVisibility
        {
            get { return insertEmptyLineAfterParagraphButtonVisibility; }
            set
            {
                insertEmptyLineAfterParagraphButtonVisibility = value;
                OnPropertyChanged("InsertEmptyLineAfterParagraphButtonVisibility");
            }
        }

		public Visibility RemoveEmptyLineButtonVisibility
        {
            get { return removeEmptyLineButtonVisibility; }
            set
            {
                removeEmptyLineButtonVisibility = value;
                OnPropertyChanged("RemoveEmptyLineButtonVisibility");
            }
        }

		public Visibility GotoExternalSourceButtonVisibility
        {
            get { return gotoExternalSourceButtonVisibility; }
            set
            {
                gotoExternalSourceButtonVisibility = value;
                OnPropertyChanged("GotoExternalSourceButtonVisibility");
            }
        }

		public Visibility EditPageMarginsButtonVisibility
        {
            get { return editPageMarginsButtonVisibility; }
            set
            {
                editPageMarginsButtonVisibility = value;
                OnPropertyChanged("EditPageMarginsButtonVisibility");
            }
        }

		public Visibility ModifyColumnsButtonVisibility
        {
            get { return modifyColumnsButtonVisibility; }
            set
            {
                modifyColumnsButtonVisibility = value;
                OnPropertyChanged("ModifyColumnsButtonVisibility");
            }
        }

		public Visibility ModifyLayoutButtonVisibility
        {
            get { return modifyLayoutButtonVisibility; }
            set
            {
                modifyLayoutButtonVisibility = value;
                OnPropertyChanged("ModifyLayoutButtonVisibility");
            }
        }

		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The subtraction is done in int, so the elapsed time stays correct when TickCount wraps,
        /// for spans under about 24.8 days.
        /// </summary>
        public TimeSpan InactivityTime
        {
            get { return TimeSpan.FromMilliseconds(Environment.TickCount - lastActivityTime); }
        }

        #endregion

        #region .: Methods :.

        /// <summary>
        /// Multiplies by the DPI factors and adds the scroll location to convert an overlay point
        /// into TextControl units, then moves the input position there. For example, p = (50, 20),
        /// both factors 15 and scroll (0, 3000) give (750, 3300). GetNearestTarget,
        /// InputPosition.Line and InputPosition.Page all follow this move.
        /// </summary>
        public void SetInputPosition(System.Windows.Point p)
        {
            var x = (int)(p.X * dpiX + TextControlUserControl.TextControl.ScrollLocation.X);
            var y = (int)(p.Y * dpiY + TextControlUserControl.TextControl.ScrollLocation.Y);

            TextControlUserControl.TextControl.InputPosition = new InputPosition(new System.Drawing.Point(
                x, y));
        }

        /// <summary>
        /// Async void, posted to the dispatcher by TextControlMouseMove. It builds the paragraph
        /// and section rectangles. The node rectangle, the overlay layout and the timer restart
        /// follow only when the section rectangle is non-empty, meaning the hovered paragraph
        /// belongs to a built section or is in a header or footer. Calls arriving while an earlier
        /// Show is awaiting are dropped, and the finally clears the flag even when layout throws.
        /// </summary>
        public async void Show(string bm, IFormattedText hoveredTextPart, 
            DocumentTextPartKind textPartKind, WpTextControlOverlay textControlOverlay, Paragraph hoveredParagraph, 
            int line, SectionFormat thisPageFormat)
        {
            if (taskRunning)
                return;

            if (autoSaving)
                return;

            try
            {
                taskRunning = true;
                // For main text hoveredParagraph must be non-null, since both rectangle methods
                // read its line numbers.
                Rect paragraphRect = GetParagraphRect(hoveredTextPart, textPartKind, hoveredParagraph, line),
                     sectionRect = GetSectionRect(hoveredTextPart, textPartKind, hoveredParagraph, line);

                if (IsValidRect(sectionRect))
                {
                    // Runs after GetSectionRect, so SectionFadeIn and SectionFadeOut end up
                    // describing the node rather than the section.
                    var nodeRect = GetNodeRect(hoveredTextPart, textPartKind, hoveredParagraph, line);
                    await ShowOverlay(bm, textControlOverlay, paragraphRect, sectionRect, nodeRect, line, thisPageFormat);
                    Timer.Start();
                }
            }
            finally
            {
                taskRunning = false;
            }
        }

        /// <summary>
        /// Stops the inactivity timer, removes every button adorner, starts the fade-out storyboard
        /// and hides the overlay at once. It then clears both fade flags and sets currentPageNumber
        /// back to -1. Passing true also resets updatingNodeInfo, so TextControlMouseMove and
        /// FindBookmarkIdPosition wait until the next StartRebuildNodeInfos completes.
        /// </summary>
        public void Close(bool resetUpdatingNodeInfo = false)
        {
            if (resetUpdatingNodeInfo)
                updatingNodeInfo.Reset();

            Timer.Stop();
            fadeOutTimer.Stop();
            ClearButtonAdorners();
            // TryFindResource returns null when the key is missing, so the Begin call below
            // requires FadingOutOverlayGridStoryboard in the overlay's resources.
            Storyboard fadingOutOverlayGridStoryboard = (Storyboard)textControlOverlay.TryFindResource("FadingOutOverlayGridStoryboard");
            fadingOutOverlayGridStoryboard.Begin();
            textControlOverlay.Visibility = Visibility.Hidden;
            SectionFadeIn = false;
            SectionFadeOut = false;
            currentPageNumber = -1;
        }

        /// <summary>
        /// Divides each coordinate and size by the DPI factors. The scroll offset is added to X but
        /// subtracted from Y, so Y becomes relative to the top of the visible area. For example,
        /// dpiY 15, Y 4500 and scroll Y 3000 give 300 - 200 = 100.
        /// </summary>
        public Rect ToPixelsRect(System.Drawing.Rectangle value, DocumentTextPartKind documentTextPartKind)
        {
            return new Rect
            {
                X = value.X / dpiX + Math.Abs(TextControlUserControl.TextControl.ScrollLocation.X) / dpiX,
                Y = value.Y / dpiY - Math.Abs(TextControlUserControl.TextControl.ScrollLocation.Y) / dpiY,
                Width = value.Width / dpiX,
                Height = value.Height / dpiY,
            };
        }

        /// <summary>
        /// Builds a bounding box over the TextBounds of all lines, indexed from 1 to Count, so the
        /// document needs at least one line. Top and bottom are taken from line Y values only, so
        /// the bottom of the box is the top of the last line. The box is then converted with the
        /// DPI factors, and its horizontal edges are shifted by the scroll offset.
        /// </summary>
        public bool PointIsOverDocument(System.Windows.Point p)
        {
            Rectangle lineRect = TextControlUserControl.TextControl.Lines[1].TextBounds;
            double left = lineRect.X;
            double right = lineRect.X + lineRect.Width;
            double top = lineRect.Y;
            double bottom = lineRect.Y;

            if (TextControlUserControl.TextControl.Lines.Count > 1)
            {
                for (var ln = 2; ln <= TextControlUserControl.TextControl.Lines.Count; ln++)
                {
                    var rect = TextControlUserControl.TextControl.Lines[ln].TextBounds;
                    if (rect.X < left)
                        left = rect.X;
                    if (rect.X + rect.Width > right)
                        right = rect.X + rect.Width;
                    if (rect.Y < top)
                        top = rect.Y;
                    if (rect.Y > bottom)
                        bottom = rect.Y;
                }
            }
            var offsetX = Math.Abs(TextControlUserControl.TextControl.ScrollLocation.X) / dpiX;
            var offsetY = Math.Abs(TextControlUserControl.TextControl.ScrollLocation.Y) / dpiY;
            left = left / dpiX;
            right = right / dpiX;
            top = top / dpiY;
            bottom = bottom / dpiY;
            double rectLeft = left + offsetX;
            double rectRigth = right + offsetX;
            System.Windows.Point point = new System.Windows.Point(p.X + offsetX, p.Y + offsetY);
            return p.X > rectLeft && p.X < rectRigth && point.Y > top && point.Y < bottom;
        }

        public bool PointIsLeftOfDocument(System.Windows.Point p)
        {
            // Answers only when the control's template contains the TXPART_Document part;
            // otherwise it returns false.
            TextControlDocument document = ((Control)TextControlUserControl.TextControl).Template
                                                                                                .FindName("TXPART_Document",
                                                                                                          TextControlUserControl.TextControl) as TextControlDocument;
            if (document != null)
            {
                double offsetX = Math.Abs(textControlUserControl.TextControl.ScrollLocation.X) / dpiX;
                // The left edge is the horizontal scroll offset in overlay units plus the
                // control's PageMargins.Left.
                double marginLeft = offsetX + textControlUserControl.TextControl.PageMargins.Left;
                return p.X < marginLeft;
            }
            return false;
        }

        /// <summary>
        /// Answers only when the TXPART_Document part exists; the right edge is the horizontal
        /// scroll offset in overlay units plus that part's Width.
        /// </summary>
        public bool PointIsRightOfDocument(System.Windows.Point p)
        {
            TextControlDocument document = ((Control)TextControlUserControl.TextControl).Template
                                                                                                .FindName("TXPART_Document",
                                                                                                          TextControlUserControl.TextControl) as TextControlDocument;
            if (document != null)
            {
                double offsetX = Math.Abs(textControlUserControl.TextControl.ScrollLocation.X) / dpiX;
                double marginRight = offsetX + document.Width;
                return p.X > marginRight;
            }
            return false;
        }

        /// <summary>
        /// Returns the union of the TextBounds of lineCount lines starting at startLine. X and
        /// Width cover the widest extent, and the height runs from the smallest line Y to the
        /// bottom of the lowest line. For example, lines at Y 100 (height 20) and Y 130 (height 25)
        /// give height 55. Y stays that of the first line, and with lineCount 1 or less the first
        /// line's bounds come back unchanged.
        /// </summary>
        public Rectangle GetRect(IFormattedText textPart, int startLine, int lineCount)
        {
            // Rectangle is a struct, so changing result leaves the line's own bounds untouched.
            var result = textPart.Lines[startLine].TextBounds;
            var rectTop = result.Y;
            var rectBottom = result.Y;
            var rectLeft = result.X;
            var rectRight = result.X + result.Width;
            var rectHeight = result.Height;
            if (lineCount > 1)
            {
                for (var ln = startLine; ln < startLine + lineCount; ln++)
                {
                    if (textPart.Lines[ln].TextBounds.Y < rectTop)
                        rectTop = textPart.Lines[ln].TextBounds.Y;
                    if (textPart.Lines[ln].TextBounds.Y > rectBottom)
                    {
                        rectBottom = textPart.Lines[ln].TextBounds.Y;
                        rectHeight = textPart.Lines[ln].TextBounds.Height;
                    }
                    if (textPart.Lines[ln].TextBounds.X < rectLeft)
                        rectLeft = textPart.Lines[ln].TextBounds.X;
                    var lineRight = textPart.Lines[ln].TextBounds.X + textPart.Lines[ln].TextBounds.Width;
                    if (lineRight > rectRight)
                        rectRight = lineRight;
                }
                result.Height = rectBottom + rectHeight - rectTop;
                result.X = rectLeft;
                result.Width = rectRight - rectLeft;
            }
            return result;
        }

        /// <summary>
        /// Scans the targets in start order for one whose inclusive paragraph range contains the
        /// input position plus one; for example, input position 41 is tested as 42. Targets that
        /// RebuildNodeInfos never matched keep 0 to 0 and cannot match. Returns null when no target
        /// contains the position.
        /// </summary>
        private string GetNearestTarget()
        {
            var textPos = TextControlUserControl.TextControl.InputPosition.TextPosition + 1;
            foreach (var targetItem in targetList.Values)
            {
                if (targetItem.ParagraphStart <= textPos && targetItem.ParagraphEnd >= textPos)
                    return targetItem.Bookmark;
            }
            return null;
        }

        /// <summary>
        /// Clears every cached command first, so nothing from the previous hover survives. When a
        /// target contains the input position, it fetches that bookmark's actions and calls Update
        /// on each with the hovered name. Actions with a non-empty Caption are mapped to commands
        /// by runtime type name. It returns false when no target matches, and ShowOverlayBeginAsync
        /// then closes. isTableCommands is true only when a columns action was found.
        /// </summary>
        public bool UpdateCommands(TWordProcessorModel model, WpTxtControlCommands wpCommands, out bool isTableCommands)
        {
            isTableCommands = false;

            insertPageBreakCommand = null;
            removePageBreakCommand = null;
            insertRemovePageBreakCommandIsBmAction = false;
            insertEmptyLineBeforeParagraphCommand = null;
            insertEmptyLineAfterParagraphCommand = null;
            removeEmptyLineCommand = null;
            gotoExternalSourceCommand = null;
            editPageMarginsCommand = null;
            modifyLayoutCommand = null;
            modifyColumnsCommand = null;
            var bookmarkActions = new TObjectList();
            string bm = GetNearestTarget();
            if (bm != null)
            {
				TBookmarkBase bookmark;
                model.BookmarkManager.GetBookmarkActions(bm, bookmarkActions, out bookmark);
                for (var i = 0; i < bookmarkActions.Count; i++)
                {
                    var bookmarkAction = bookmarkActions[i] as TBookmarkAction;
                    if (bookmarkAction != null)
                    {
                        bookmarkAction.Update(CurrentHooveredBookmark);
                        if (!string.IsNullOrEmpty(((TBookmarkAction)bookmarkActions[i]).Caption))
                        {
                            var action = (TBookmarkAction)bookmarkActions[i];
                            // Actions are matched by exact ordinal type name, so a subclass or a
                            // renamed type falls through to the logging branch below.
                            if (string.CompareOrdinal(action.GetType().Name, "TInsertPageBreakBookmarkAction") == 0
                                || string.CompareOrdinal(action.GetType().Name, "TNodePageBreakAction") == 0
                                || string.CompareOrdinal(action.GetType().Name, "TBMPageBreakAction") == 0)
                            {
                                var pageBreakCommand = action as IPageBreakCommand;
                                if (pageBreakCommand != null)
                                {
                                    // The same action types feed either the remove or the insert
                                    // button, depending on GetRemovePageBreak. If several page
                                    // break actions arrive, the last one of each kind wins.
                                    if (pageBreakCommand.GetRemovePageBreak())
                                        removePageBreakCommand = new WpBookmarkCommand(action, bm, model);
                                    else
                                        insertPageBreakCommand = new WpBookmarkCommand(action, bm, model);
                                    if (string.CompareOrdinal(action.GetType().Name, "TBMPageBreakAction") == 0)
                                        insertRemovePageBreakCommandIsBmAction = true;
                                }
                            }
                            else if (string.CompareOrdinal(action.GetType().Name, "TAddEmptyLineBookmarkAction") == 0)
                            {
                                // The first TAddEmptyLineBookmarkAction becomes the insert-before
                                // command and any later one the insert-after command. The order in
                                // which the bookmark manager returns actions therefore decides
                                // which button gets which action.
                                if (insertEmptyLineBeforeParagraphCommand == null)
                                    insertEmptyLineBeforeParagraphCommand = new WpBookmarkCommand(action, bm, model);
                                else
                                    insertEmptyLineAfterParagraphCommand = new WpBookmarkCommand(action, bm, model);
                            }
                            else if (string.CompareOrdinal(action.GetType().Name, "TGotoExternalSourceAction") == 0)
                            {
                                gotoExternalSourceCommand = new WpBookmarkCommand(action, bm, model);
                            }
                            else if (string.CompareOrdinal(action.GetType().Name, "TSetPageMarginsAction") == 0)
                            {
                                editPageMarginsCommand = new WpBookmarkCommand(action, bm, model);
                            }
                            else if (string.CompareOrdinal(action.GetType().Name, "TModifyColumnsBookmarkAction") == 0
                                || string.CompareOrdinal(action.GetType().Name, "TBMColumnsAction") == 0)
                            {
                                // Tells UpdateParagraphArea to size the paragraph rectangle to the
                                // section width instead of the paragraph width.
                                isTableCommands = true;
                                modifyColumnsCommand = new WpBookmarkCommand(action, bm, model);
                            }
                            else if (string.CompareOrdinal(action.GetType().Name, "TBMAction") == 0)
                            {
                            }
                            else if (string.CompareOrdinal(action.GetType().Name, "TRemoveLineBookmarkAction") == 0)
                            {
                                // Scans the cells of the table row at the input position. Finding
                                // a cell with non-blank text sets the flag and stops the scan. The
                                // remove command is built only when no cell in that row has text,
                                // or when the input position is not in a table.
                                var rowIsEmpty = false;
                                var table = TextControlUserControl.TextControl.Tables.GetItem();
                                if (table != null)
                                {
                                    var row = table.Cells.GetItem().Row;
                                    foreach (TXTextControl.TableCell cell in table.Cells)
                                    {
                                        if (cell.Row == row)
                                        {
                                            if (cell.Text.Trim().Length > 0)
                                            {
                                                rowIsEmpty = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!rowIsEmpty) // the user shouldn't delete a row contents
                                    removeEmptyLineCommand = new WpBookmarkCommand(action, bm, model);
                            }
                            else if (string.CompareOrdinal(action.GetType().Name, "TRestoreFromTemplateAction") == 0
                                || string.CompareOrdinal(action.GetType().Name, "TInsertRowPageBreakBookmarkAction") == 0
                                || string.CompareOrdinal(action.GetType().Name, "TNodeLoopPageBreakAction") == 0)
                            {
                                // Let them be handled in other parts
                            }
                            else
                            {
                                // Any other action with a caption gets no button; its type name is
                                // written to the log at information level.
                                TLogDataFacadeDelphiHelper.SaveLogMessage(TLogLevelEnumDelphi.InformationLevel, "WpTextControlOverlayViewModel BookmarkCommandNotHandled " + action.GetType().Name);
                            }
                        }
                    }
                }

                // Only collapsing happens here. The layout methods that run after this in
                // ShowOverlayBeginAsync set the buttons that do have commands to Visible.
                if (insertPageBreakCommand == null)
                {
                    InsertPageBreakButtonVisibility = Visibility.Collapsed;
                }
                if (removePageBreakCommand == null)
                {
                    RemovePageBreakButtonVisibility = Visibility.Collapsed;
                }
                if (insertEmptyLineBeforeParagraphCommand == null)
                {
                    InsertEmptyLineBeforeParagraphButtonVisibility = Visibility.Collapsed;
                }
                if (insertEmptyLineAfterParagraphCommand == null)
                {
                    InsertEmptyLineAfterParagraphButtonVisibility = Visibility.Collapsed;
                }
                if (removeEmptyLineCommand == null)
                {
                    RemoveEmptyLineButtonVisibility = Visibility.Collapsed;
                }
                if (gotoExternalSourceCommand == null)
                {
                    GotoExternalSourceButtonVisibility = Visibility.Collapsed;
                }
                if (editPageMarginsCommand == null)
                {
                    EditPageMarginsButtonVisibility = Visibility.Collapsed;
                }
                if (modifyLayoutCommand == null)
                {
                    ModifyLayoutButtonVisibility = Visibility.Collapsed;
                }
                if (modifyColumnsCommand == null)
                {
                    ModifyColumnsButtonVisibility = Visibility.Collapsed;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ignored while left Shift is held or while node infos are rebuilding; WaitOne(0) only
        /// polls and never blocks. It closes the overlay when the pointer is right of the document
        /// and ignores points outside the lines' bounding box. Otherwise it moves the input
        /// position under the mouse and, if that position is under a different bookmark, hides the
        /// old overlay and posts Show.
        /// </summary>
        public void TextControlMouseMove(object sender, MouseEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.LeftShift))
                return;
            if (!updatingNodeInfo.WaitOne(0))
                return;
            var p = Mouse.GetPosition(TextControlUserControl.TextControl);
            if (PointIsRightOfDocument(p))
            {
                Close();
                return;
            }
            if (!PointIsOverDocument(p))
                return;
            var pts = new System.Drawing.Point((int) p.X, (int) p.Y);
            var hoveredTextPart = TextControlUserControl.TextControl.TextParts.GetItem(pts, out clientOffsetPoint);
            // Must run before the section format, the line and the nearest target are read,
            // because all three follow the input position.
            SetInputPosition(p);

            var thisPageFormat = TextControlUserControl.TextControl.Sections.GetItem().Format;
            var textPartKind = GetTextPartKind(hoveredTextPart);
            var line = TextControlUserControl.TextControl.InputPosition.Line;
            // Returns while the mouse stays over the same bookmark, so the overlay is not rebuilt
            // on every move. A changed name is stored here, before Show runs, and
            // ShowOverlayBeginAsync checks it again after layout.
            if (CheckSameAndSetCurrentBookmark())
                return;

            ClearButtonAdorners();
            textControlOverlay.Visibility = Visibility.Hidden;
            // Saved so DoGetSectionNodeRect can cut each group down to its lines on this page.
            currentPageNumber = TextControlUserControl.TextControl.InputPosition.Page;

            var p2 = new System.Drawing.Point((int)(pts.X * TransformToDeviceM11), (int)(pts.Y * TransformToDeviceM22));
            var hoveredParagraph = TextControlUserControl.TextControl.Paragraphs.GetItem(p2);
            // BeginInvoke lets the mouse event finish before Show runs. The arguments are captured
            // now, so Show works with the text part, paragraph, line and format found on this
            // move.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(
                new Action(() =>
                           Show(CurrentHooveredBookmark, hoveredTextPart as IFormattedText, textPartKind, textControlOverlay,
                                hoveredParagraph, line, thisPageFormat)), new object[0]);
        }

        /// <summary>
        /// A resize moves the text under the overlay, so the overlay is closed instead of being
        /// repositioned.
        /// </summary>
        internal void ParentContainerChangedSize(SizeChangedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wheel scrolling moves the text under the overlay, so the overlay is closed until the
        /// next hover.
        /// </summary>
        internal void ParentContainerMouseWheelEvent(MouseWheelEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Resets updatingNodeInfo so hovering and FindBookmarkIdPosition wait, then runs
        /// RebuildNodeInfos on a BackgroundWorker thread. RunWorkerCompleted signals the event
        /// again and is raised even when the work throws. Its try swallows the exception raised
        /// when Dispose has already released or cleared the event.
        /// </summary>
        internal void StartRebuildNodeInfos(TWordProcessorModel model)
        {
            updatingNodeInfo.Reset();
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (s, ee) => RebuildNodeInfos(model);
            backgroundWorker.RunWorkerCompleted += (s, ee) =>
                                                   {
                                                       try
                                                       {
                                                           updatingNodeInfo.Set();
                                                       }
                                                       catch (Exception)
                                                       {
                                                       }
                                                   };
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Collects the control's DocumentTarget objects keyed by start position, then reads the
        /// bookmark names from the model's RTF file. When both hold the same number of names, the
        /// names are replaced in position order by those from the file; otherwise the control's
        /// target names stay. SortedList.Add throws on two targets with the same start, and that
        /// exception leaves RebuildNodeInfos before its try.
        /// </summary>
        private SortedList<int, TargetItems> BuildTargetlist(TWordProcessorModel model)
        {
            var targets = new SortedList<int, TargetItems>();
            foreach (var target in TextControlUserControl.TextControl.DocumentTargets)
            {
                var documentTarget = target as DocumentTarget;
                if (documentTarget != null)
                    targets.Add(documentTarget.Start, new TargetItems {Bookmark = documentTarget.TargetName});
            }
            var bookmarks = ReadBookmarksFromRtf(model.RTFFileName);
            if (bookmarks.Count == targets.Count)
            {
                var hasError = false;
                for (var j = 0; j < bookmarks.Count; j++)
                {
                    hasError = hasError || (bookmarks[j] != targets.Values[j].Bookmark);
                    targets.Values[j].Bookmark = bookmarks[j];
                }
            }
            return targets;
        }

        /// <summary>
        /// Scans the RTF text line by line for bookmark start groups and returns each name once, in
        /// order of first appearance. A group that opens a header or footer is skipped by counting
        /// braces until the count returns to zero. A line starting with an empty {\header} or
        /// {\footer} is still scanned. A read or parse error is swallowed and the names found so
        /// far are returned, possibly none.
        /// </summary>
        private static List<string> ReadBookmarksFromRtf(string filename)
        {
            var result = new List<string>();
            try
            {
                var lines = File.ReadAllLines(filename);
                var insideHeader = false;
                var bracesCount = 0;
                foreach (var line in lines)
                {
                    if (insideHeader)
                    {
                        // Tracks nesting across lines: a line with three '{' and one '}' adds 2,
                        // and lines are skipped until the count drops back to 0 or below.
                        bracesCount += line.Count(x => x == '{') - line.Count(x => x == '}');
                        insideHeader = bracesCount > 0;
                        continue;
                    }
                    if (line.StartsWith(@"{\header") || line.StartsWith(@"{\footer")) //hack so HeaderFooterBookmark items are not captured
                    {
                        if (line.StartsWith(@"{\header}") || line.StartsWith(@"{\footer}"))
                        {
                        }
                        else
                        {
                            // The count restarts on each header or footer line, so an unbalanced
                            // earlier group cannot carry over.
                            bracesCount = 0;
                            bracesCount += line.Count(x => x == '{') - line.Count(x => x == '}');
                            insideHeader = bracesCount > 0;
                            continue;
                        }
                    }
                    if (line.Contains("bkmkstart"))
                    {
                        var lineAux = line;
                        int index;
                        // Each pass cuts past "bkmkstart " (10 characters) and takes the text up
                        // to the next '}' as the name. For example, "{\*\bkmkstart
                        // Intro}{\*\bkmkstart B2}" yields Intro, then B2. A name with no closing
                        // brace on the same line makes Substring throw, which ends the whole scan
                        // through the catch.
                        while ((index = lineAux.IndexOf(@"bkmkstart ")) != -1)
                        {
                            lineAux = lineAux.Substring(index + 10);
                            index = lineAux.IndexOf(@"}");
                            var bm = lineAux.Substring(0, index);
                            if (!result.Contains(bm))
                                result.Add(bm);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
            return result;
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread started by StartRebuildNodeInfos. Consecutive
        /// bookmarked paragraphs are grouped into nodes (nodeInfos) and edit sections
        /// (sectionInfos). Any exception leaves both lists as they were before the rebuild.
        /// </summary>
        private void RebuildNodeInfos(TWordProcessorModel model)
        {
            // Replaced before the grouping below; the paragraph loop then writes paragraph ranges
            // into the items of this new list.
            targetList = BuildTargetlist(model);

            var lastBm = string.Empty;
            var lastEditSection = string.Empty;
            try
            {
                var nodeInfos = new List<NodeInfo>();
                var sectionInfos = new List<NodeInfo>();
                // Maps each line number to its page, so a paragraph's page can be read from its
                // start line.
                var lineNumber_PageNumber = new SortedList<int, int>();
                foreach (TXTextControl.Line line in TextControlUserControl.TextControl.Lines)
                    lineNumber_PageNumber.Add(line.Number, line.Page);
                var currentNodeInfo = new NodeInfo();
                var currentEditSectionInfo = new NodeInfo();
                currentNodeInfo.TextPartKind = DocumentTextPartKind.Main;
                currentEditSectionInfo.TextPartKind = DocumentTextPartKind.Main;
                // Walks paragraphs in document order; a paragraph counts as bookmarked only when a
                // target starts exactly at its first character. Consecutive bookmarked paragraphs
                // stay in one node while the bookmark manager says they share a node, and in one
                // section while they share an edit section.
                foreach (var item in TextControlUserControl.TextControl.Paragraphs)
                {
                    var paragraph = item as Paragraph;
                    if (paragraph != null)
                        if (targetList.ContainsKey(paragraph.Start))
                        {
                            var targetItem = targetList[paragraph.Start];
                            targetItem.ParagraphStart = paragraph.Start;
                            // The end is inclusive: a paragraph starting at 120 with length 30
                            // ends at 149.
                            targetItem.ParagraphEnd = paragraph.Start + paragraph.Length - 1;
                            var bookmarkName = targetItem.Bookmark;
                            var paragraphInfo = new ParagraphInfoModel
                                                {
                                                    TextControlId = paragraph.Number,
                                                    BookmarkId = bookmarkName,
                                                    StartLine = paragraph.StartLine,
                                                    NumberOfLines = paragraph.Lines,
                                                    PageNumber = lineNumber_PageNumber[paragraph.StartLine]
                                                };
                            // The first bookmarked paragraph opens both groups without any
                            // comparison.
                            if (currentNodeInfo.ParagraphCount == 0)
                            {
                                currentNodeInfo.Add(paragraphInfo);
                                currentEditSectionInfo.Add(paragraphInfo);
                            }
                            else
                            {
                                // A new section is only considered when the node changes, so a
                                // node never spans two sections. lastEditSection changes only when
                                // a section starts, so it is empty while the first section is open
                                // and a placeholder after a gap.
                                if (!model.BookmarkManager.IsBookmarkInSameNode(lastBm, paragraphInfo.BookmarkId))
                                {
                                    nodeInfos.Add(currentNodeInfo);
                                    currentNodeInfo = new NodeInfo();
                                    currentNodeInfo.TextPartKind = DocumentTextPartKind.Main;
                                    if (!model.BookmarkManager.IsBookmarkInSameEditSection(lastEditSection, paragraphInfo.BookmarkId))
                                    {
                                        sectionInfos.Add(currentEditSectionInfo);
                                        currentEditSectionInfo = new NodeInfo();
                                        currentEditSectionInfo.TextPartKind = DocumentTextPartKind.Main;
                                        lastEditSection = paragraphInfo.BookmarkId;
                                    }
                                }
                                currentNodeInfo.Add(paragraphInfo);
                                currentEditSectionInfo.Add(paragraphInfo);
                            }
                            lastBm = bookmarkName;
                        }
                        else
                        {
                            // Sets both markers to a placeholder name, so the next bookmarked
                            // paragraph is compared against it rather than against the bookmark
                            // before the gap.
                            lastBm = "dummy";
                            lastEditSection = "dummy";
                        }
                }
                // The open groups are added even when empty; a document with no bookmarked
                // paragraphs yields one empty node and one empty section.
                nodeInfos.Add(currentNodeInfo);
                sectionInfos.Add(currentEditSectionInfo);
                // Both lists are swapped in as whole new objects after the loop, so readers see
                // either the old grouping or the new one, never a partial list.
                this.nodeInfos = nodeInfos;
                this.sectionInfos = sectionInfos;
            }
            catch (Exception)
            {
            }
        }

        private void ActivateMainTextPart()
        {
            if (TextControlUserControl.TextControl.Sections != null)
            {
                var header = TextControlUserControl.TextControl.Sections.GetItem().HeadersAndFooters.GetItem(HeaderFooterType.Header);
                if (header != null)
                {
                    header.Deactivate();
                    TextControlUserControl.TextControl.HeaderFooterFrameStyle = HeaderFooterFrameStyle.None;
                }
                var footer = TextControlUserControl.TextControl.Sections.GetItem().HeadersAndFooters.GetItem(HeaderFooterType.Footer);
                if (footer != null)
                {
                    footer.Deactivate();
                    TextControlUserControl.TextControl.HeaderFooterFrameStyle = HeaderFooterFrameStyle.None;
                }
            }
        }

        private void ActivateCurrentTextPart(IFormattedText hoveredTextPart)
        {
            if (TextControlUserControl.TextControl.InputPosition.Page == 1)
            {
                switch (CurrentTextPartKind)
                {
                    case DocumentTextPartKind.Undefined:
                        break;
                    case DocumentTextPartKind.Header:
                    case DocumentTextPartKind.Footer:
                        var headerFooter = hoveredTextPart as HeaderFooter;
                        if (headerFooter != null)
                        {
                            TextControlUserControl.TextControl.HeaderFooterFrameStyle = HeaderFooterFrameStyle.DashDotHighlight;
                            headerFooter.Activate();
                        }
                        break;
                    case DocumentTextPartKind.Main:
                        ActivateMainTextPart();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Returns true when the bookmark at the input position equals the stored name. Otherwise
        /// it stores the new name, which raises PropertyChanged, and returns false. A null result
        /// is stored as an empty string, and CompareOrdinal treats null and empty as different.
        /// </summary>
        private bool CheckSameAndSetCurrentBookmark()
        {
            var bookmark = GetNearestTarget();
            if (string.CompareOrdinal(bookmark, CurrentHooveredBookmark) != 0)
            {
                CurrentHooveredBookmark = bookmark;
                return false;
            }
            return true;
        }

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Stores the control at once, but looks up the fade-in storyboard only after the
        /// dispatcher reaches Loaded priority, and only if a control is still attached by then.
        /// </summary>
        private void SetTextControlUserControl(WpUserControl value)
        {
            textControlUserControl = value;
            if (value != null)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
                {
                    if (TextControlUserControl != null)
                        FadingInOverlayGridStoryboard = (Storyboard)textControlOverlay.TryFindResource("FadingInOverlayGridStoryboard");
                }));
            }
        }

        /// <summary>
        /// Closes before running the cached command; the handler relies on its button being visible
        /// only while its command is non-null.
        /// </summary>
        private void EditButtonClickHandler(object parameter)
        {
            if (autoSaving)
                return;
            Close();
            gotoExternalSourceCommand.Execute(parameter);
        }
        private void PageMarginsButtonClickHandler(object parameter)
        {
            if (autoSaving)
                return;
            Close();
            editPageMarginsCommand.Execute(parameter);
        }

        private void ModifyColumnsButtonClickHandler(object parameter)
        {
            if (autoSaving)
                return;
            Close();
            modifyColumnsCommand.Execute(parameter);
        }

        private void ModifyLayoutButtonClickHandler(object parameter)
        {
            if (autoSaving)
                return;
            Close();
            modifyLayoutCommand.Execute(parameter);
        }

        /// <summary>
        /// The page break handlers run their command before closing, so the command executes while
        /// the hover state, including currentPageNumber, is still set.
        /// </summary>
        private void InsertPageBreakClickHandler(object parameter)
        {
            if (autoSaving)
                return;
            insertPageBreakCommand.Execute(parameter);
            Close();
        }

        private void RemovePageBreakClickHandler(object parameter)
        {
            if (autoSaving)
                return;
            removePageBreakCommand.Execute(parameter);
            Close();
        }

        private void InsertEmptyRowBeforeParagraphClickHandler(object parameter)
        {
            if (autoSaving)
                return;
            Close();
            insertEmptyLineBeforeParagraphCommand.Execute(parameter);
        }

        private void RemoveEmptyLineCommandClickHandler(object parameter)
        {
            if (autoSaving)
                return;
            Close();
            removeEmptyLineCommand.Execute(parameter);
        }

        private void InsertEmptyRowAfterParagraphClickHandler(object parameter)
        {
            if (autoSaving)
                return;
            Close();
            insertEmptyLineAfterParagraphCommand.Execute(parameter);
        }

        /// <summary>
        /// Does nothing before a control is attached. For example, a last input at tick 10000 with
        /// the two-second span gives a limit of 12000, so a tick at 12500 closes the overlay.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            if (TextControlUserControl != null)
            {
                var now = Environment.TickCount;
                var maximumAllowedTime = lastActivityTime + (int)TriggerTimeOutTimeSpan.TotalMilliseconds;
                if (now > maximumAllowedTime)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Sees all input passing through the application's InputManager before routing. Activity
        /// over any window therefore resets the inactivity clock, not only activity over the text
        /// control.
        /// </summary>
        private void CurrentOnPreNotifyInput(object sender, NotifyInputEventArgs e)
        {
            if (e.StagingItem.Input is MouseEventArgs
                || e.StagingItem.Input is KeyboardEventArgs
                || e.StagingItem.Input is TextCompositionEventArgs
                || e.StagingItem.Input is StylusEventArgs)
            {
                lastActivityTime = Environment.TickCount;
            }
        }

        /// <summary>
        /// Removes the five left-side adorners from the overlay's adorner layer and forgets them.
        /// When the overlay has no adorner layer, for example before it is in the visual tree, the
        /// fields keep their adorners.
        /// </summary>
        internal void ClearButtonAdorners()
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(textControlOverlay);
            if (adornerLayer != null)
            {
                if (insertPageBreakButtonAdorner != null)
                {
                    adornerLayer.Remove(insertPageBreakButtonAdorner);
                    insertPageBreakButtonAdorner = null;
                }
                if (insertEmptyLineBeforeParagraphAdorner != null)
                {
                    adornerLayer.Remove(insertEmptyLineBeforeParagraphAdorner);
                    insertEmptyLineBeforeParagraphAdorner = null;
                }
                if (insertEmptyLineAfterParagraphAdorner != null)
                {
                    adornerLayer.Remove(insertEmptyLineAfterParagraphAdorner);
                    insertEmptyLineAfterParagraphAdorner = null;
                }
                if (removeEmptyLineButtonAdorner != null)
                {
                    adornerLayer.Remove(removeEmptyLineButtonAdorner);
                    removeEmptyLineButtonAdorner = null;
                }
                if (removePageBreakButtonAdorner != null)
                {
                    adornerLayer.Remove(removePageBreakButtonAdorner);
                    removePageBreakButtonAdorner = null;
                }
            }
        }

        /// <summary>
        /// Replaces any existing adorner. When an insert page break command exists, it shows the
        /// button top-left of the paragraph rectangle for a TBMPageBreakAction, or of the node
        /// rectangle otherwise.
        /// </summary>
        private void UpdateInsertPageBreakButton()
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(textControlOverlay);
            if (adornerLayer != null)
            {
                if (insertPageBreakButtonAdorner != null)
                {
                    adornerLayer.Remove(insertPageBreakButtonAdorner);
                    insertPageBreakButtonAdorner = null;
                }
                if (insertPageBreakCommand != null)
                {
                    InsertPageBreakButtonVisibility = Visibility.Visible;
                    if (insertRemovePageBreakCommandIsBmAction)
                        insertPageBreakButtonAdorner = new WpOverlayButtonAdorner(textControlOverlay.InsertPageBreakButton,
                                                                                  textControlOverlay.ParagraphRectangle,
                                                                                  System.Drawing.ContentAlignment.TopLeft);
                    else
                        insertPageBreakButtonAdorner = new WpOverlayButtonAdorner(textControlOverlay.InsertPageBreakButton,
                                                                                  textControlOverlay.NodeRectangle,
                                                                                  System.Drawing.ContentAlignment.TopLeft);
                    adornerLayer.Add(insertPageBreakButtonAdorner);
                }
            }
        }

        /// <summary>
        /// Removes the old adorner, then keeps the button hidden when SectionFadeIn is set, because
        /// the group starts on an earlier page or above the view. Otherwise it shows the button and
        /// anchors it to the top left of the paragraph rectangle.
        /// </summary>
        private void UpdateInsertEmptyLineBeforeParagraphButton(Rect paragraphRect, Rect sectionRect)
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(textControlOverlay);
            if (adornerLayer != null)
            {
                if (insertEmptyLineBeforeParagraphAdorner != null)
                {
                    adornerLayer.Remove(insertEmptyLineBeforeParagraphAdorner);
                    insertEmptyLineBeforeParagraphAdorner = null;
                }
                if (SectionFadeIn)
                {
                    InsertEmptyLineBeforeParagraphButtonVisibility = Visibility.Collapsed;
                    return;
                }
                if (insertEmptyLineBeforeParagraphCommand != null)
                {
                    if (InsertEmptyLineBeforeParagraphButtonVisibility == Visibility.Collapsed)
                        InsertEmptyLineBeforeParagraphButtonVisibility = Visibility.Visible;
                    insertEmptyLineBeforeParagraphAdorner = new WpOverlayButtonAdorner(textControlOverlay.InsertEmptyLineBeforeParagraphButton,
                                                                                       textControlOverlay.ParagraphRectangle,
                                                                                       System.Drawing.ContentAlignment.TopLeft);
                    adornerLayer.Add(insertEmptyLineBeforeParagraphAdorner);
                }
            }
        }

        /// <summary>
        /// Anchors the insert-after button to the bottom left of the paragraph rectangle, so it
        /// sits below the paragraph while insert-before sits above.
        /// </summary>
        private void UpdateInsertEmptyLineAfterParagraphButton()
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(textControlOverlay);
            if (adornerLayer != null)
            {
                if (insertEmptyLineAfterParagraphAdorner != null)
                {
                    adornerLayer.Remove(insertEmptyLineAfterParagraphAdorner);
                    insertEmptyLineAfterParagraphAdorner = null;
                }
                if (insertEmptyLineAfterParagraphCommand != null)
                {
                    InsertEmptyLineAfterParagraphButtonVisibility = Visibility.Visible;
                    insertEmptyLineAfterParagraphAdorner = new WpOverlayButtonAdorner(textControlOverlay.InsertEmptyLineAfterParagraphButton,
                                                                                      textControlOverlay.ParagraphRectangle,
                                                                                      System.Drawing.ContentAlignment.BottomLeft);
                    adornerLayer.Add(insertEmptyLineAfterParagraphAdorner);
                }
            }
        }

        /// <summary>
        /// Anchors the remove-empty-line button to the middle left of the paragraph rectangle,
        /// between the insert-before and insert-after buttons.
        /// </summary>
        private void UpdateRemoveEmptyLineButton()
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(textControlOverlay);
            if (adornerLayer != null)
            {
                if (removeEmptyLineButtonAdorner != null)
                {
                    adornerLayer.Remove(removeEmptyLineButtonAdorner);
                    removeEmptyLineButtonAdorner = null;
                }
                if (removeEmptyLineCommand != null)
                {
                    RemoveEmptyLineButtonVisibility = Visibility.Visible;
                    removeEmptyLineButtonAdorner = new WpOverlayButtonAdorner(textControlOverlay.RemoveEmptyLineButton,
                                                                              textControlOverlay.ParagraphRectangle,
                                                                              System.Drawing.ContentAlignment.MiddleLeft);
                    adornerLayer.Add(removeEmptyLineButtonAdorner);
                }
            }
        }

        /// <summary>
        /// Uses the same anchoring rule as UpdateInsertPageBreakButton; UpdateSectionButtons calls
        /// it after placing the right-hand buttons.
        /// </summary>
        private void UpdateRemovePageBreakButton()
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(textControlOverlay);
            if (adornerLayer != null)
            {
                if (removePageBreakButtonAdorner != null)
                {
                    adornerLayer.Remove(removePageBreakButtonAdorner);
                    removePageBreakButtonAdorner = null;
                }
                if (removePageBreakCommand != null)
                {
                    RemovePageBreakButtonVisibility = Visibility.Visible;
                    if (insertRemovePageBreakCommandIsBmAction)
                        removePageBreakButtonAdorner = new WpOverlayButtonAdorner(textControlOverlay.RemovePageBreakButton,
                                                                                  textControlOverlay.ParagraphRectangle,
                                                                                  System.Drawing.ContentAlignment.TopLeft);
                    else
                        removePageBreakButtonAdorner = new WpOverlayButtonAdorner(textControlOverlay.RemovePageBreakButton,
                                                                                  textControlOverlay.NodeRectangle,
                                                                                  System.Drawing.ContentAlignment.TopLeft);
                    adornerLayer.Add(removePageBreakButtonAdorner);
                }
            }
        }

        /// <summary>
        /// Maps the part returned by TextParts.GetItem to a kind. Any other part type, or a header
        /// or footer type other than Header and Footer, gives Undefined. The rectangle methods
        /// treat Undefined like a header or footer and cover all of the part's lines.
        /// </summary>
        private DocumentTextPartKind GetTextPartKind(object textPart)
        {
            if (textPart is MainText)
                return DocumentTextPartKind.Main;
            if (textPart is HeaderFooter)
            {
                switch (((HeaderFooter)textPart).Type)
                {
                    case HeaderFooterType.Header:
                        return DocumentTextPartKind.Header;
                    case HeaderFooterType.Footer:
                        return DocumentTextPartKind.Footer;
                }
            }
            return DocumentTextPartKind.Undefined;
        }

        /// <summary>
        /// Sets the overlay grid's left margin. It is 0 when the section starts closer to the left
        /// than the button panel is wide. When the scroll offset exceeds the panel width, the grid
        /// shifts right so the panel ends at the offset; for example, offset 120 and panel 40 give
        /// 80.
        /// </summary>
        private void SetOverlayGridLeftThickness(WpTextControlOverlay textControlOverlay, Rect sectionRect)
        {
            if (MinimumDistanceFromSectionsToButtonsRuleActive(textControlOverlay, sectionRect))
                textControlOverlay.OverlayGrid.Margin = new Thickness(0, 0, 0, 0);
            else if (MaximumDistanceFromDocToButtonsRuleActive(textControlOverlay))
            {
                var offsetX = Math.Abs(textControlUserControl.TextControl.ScrollLocation.X) / dpiX;
                var final = offsetX - textControlOverlay.LeftButtonsStackPanel.ActualWidth - MaximumDistanceFromDocToButtons;
                textControlOverlay.OverlayGrid.Margin = new Thickness(final, 0, 0, 0);
            }
            else
                textControlOverlay.OverlayGrid.Margin = new Thickness(0, 0, 0, 0);
        }

        /// <summary>
        /// Hides the paragraph rectangle when the section is under one unit high. Tables span the
        /// section width, other paragraphs the paragraph width, each widened by HPadding on both
        /// sides and raised by VPadding. The left edge leaves room for the button panel plus 2.
        /// When the doc-to-buttons rule is active, the left edge starts from the panel's left
        /// margin, shifted back by the scroll offset.
        /// </summary>
        private void UpdateParagraphArea(WpTextControlOverlay textControlOverlay, Rect paragraphRect, Rect sectionRect, bool isTable)
        {
            if (Math.Abs(sectionRect.Height) < 1)
            {
                textControlOverlay.ParagraphRectangle.Visibility = Visibility.Hidden;
                return;
            }
            textControlOverlay.ParagraphRectangle.Visibility = Visibility.Visible;
            var offsetX = Math.Abs(textControlUserControl.TextControl.ScrollLocation.X) / dpiX;
            if (isTable)
            {
                if (MaximumDistanceFromDocToButtonsRuleActive(textControlOverlay))
                {
                    var final = sectionRect.X + textControlOverlay.LeftButtonsStackPanel.Margin.Left - offsetX + MaximumDistanceFromDocToButtons;
                    textControlOverlay.ParagraphRectangle.Margin = new Thickness(final, paragraphRect.Y - VPadding, 0, 0);
                }
                else
                    textControlOverlay.ParagraphRectangle.Margin = new Thickness(sectionRect.X - textControlOverlay.LeftButtonsStackPanel.ActualWidth - 2, paragraphRect.Y - VPadding, 0, 0);
                textControlOverlay.ParagraphRectangle.Width = sectionRect.Width + HPadding + HPadding;
            }
            else
            {
                if (MaximumDistanceFromDocToButtonsRuleActive(textControlOverlay))
                {
                    var final = paragraphRect.X + textControlOverlay.LeftButtonsStackPanel.Margin.Left - offsetX + MaximumDistanceFromDocToButtons;
                    textControlOverlay.ParagraphRectangle.Margin = new Thickness(final, paragraphRect.Y - VPadding, 0, 0);
                }
                else
                    textControlOverlay.ParagraphRectangle.Margin = new Thickness(paragraphRect.X - textControlOverlay.LeftButtonsStackPanel.ActualWidth - 2, paragraphRect.Y - VPadding, 0, 0);
                
                textControlOverlay.ParagraphRectangle.Width = paragraphRect.Width + HPadding + HPadding;
            }
            textControlOverlay.ParagraphRectangle.Height = paragraphRect.Height + VPadding;
            UpdateParagraphButtons(textControlOverlay, paragraphRect, sectionRect);
        }

        /// <summary>
        /// Hides the section rectangle when it is under one unit high. Otherwise the section and
        /// node rectangles are drawn across the page width rather than the text width, and
        /// rectangles that would start above the view are clipped at 0. The paragraph layout and
        /// button methods run after this and read the positions set here.
        /// </summary>
        private void UpdateSectionArea(WpTextControlOverlay textControlOverlay, Rect sectionRect, 
            Rect nodeRect, SectionFormat thisPageFormat)
        {
            if (Math.Abs(sectionRect.Height) < 1)
            {
                textControlOverlay.SectionRectangle.Visibility = Visibility.Hidden;
                return;
            }
            var offsetX = Math.Abs(textControlUserControl.TextControl.ScrollLocation.X) / dpiX;
            // The left edge starts at the page's left margin in the view and backs off by the
            // panel, grid margin, overlay margin and padding. For example, offset 100, margin 90,
            // panel 40, grid 0 and overlay 10 give 137.
            var rectMargin = offsetX 
                + thisPageFormat.PageMargins.Left 
                - textControlOverlay.LeftButtonsStackPanel.ActualWidth 
                - textControlOverlay.OverlayGrid.Margin.Left
                - textControlOverlay.Margin.Left
                - HPadding;
            double rectHeight = Math.Max(sectionRect.Y - VPadding, 0);
            textControlOverlay.SectionRectangle.Margin = new Thickness(rectMargin, rectHeight, 0, 0);
            var rightButtonPanelWidth = textControlOverlay.SectionRectangle.RightButtonPanelWidth + 15;
            // The right margin is capped at the right panel width plus 15. For example, page 816,
            // margins 96 and 96, and panel 30 (cap 45) give 816 - 96 - 45 + 30 + 6 = 711.
            textControlOverlay.SectionRectangle.Width = thisPageFormat.PageSize.Width
                                                        - thisPageFormat.PageMargins.Left
                                                        - Math.Min(thisPageFormat.PageMargins.Right, rightButtonPanelWidth)
                                                        + textControlOverlay.SectionRectangle.RightButtonPanelWidth
                                                        + HPadding + HPadding;
            // For a section starting above the view (negative Y), the hidden part is taken off the
            // height, so the rectangle still ends where the section ends. RectangleHeight keeps
            // this drawn height, while Height is raised if needed to fit the right-hand buttons.
            double sectionOverlayH = sectionRect.Y < 0 ? Math.Abs(sectionRect.Y) : 0;
            var sectionHeight = sectionRect.Height + VPadding - sectionOverlayH;
            textControlOverlay.SectionRectangle.RectangleHeight = sectionHeight;
            if (sectionHeight < PreviewRightButtonPanelHeight())
                sectionHeight = PreviewRightButtonPanelHeight();
            textControlOverlay.SectionRectangle.Height = sectionHeight;
            textControlOverlay.NodeRectangle.Margin = new Thickness(rectMargin, Math.Max(nodeRect.Y - VPadding, 0), 0, 0);
            textControlOverlay.NodeRectangle.Width = textControlOverlay.SectionRectangle.Width;
            textControlOverlay.NodeRectangle.Height = nodeRect.Height;
            if (textControlOverlay.SectionRectangle.Visibility != Visibility.Visible)
                textControlOverlay.SectionRectangle.Visibility = Visibility.Visible;
            UpdateSectionButtons(textControlOverlay);
        }

        /// <summary>
        /// Estimated height of the right-hand buttons: 30 per command present plus 15, so two
        /// commands give 75 and none gives 15.
        /// </summary>
        private double PreviewRightButtonPanelHeight()
        {
            var number = 0;
            if (gotoExternalSourceCommand != null) number++;
            if (editPageMarginsCommand != null) number++;
            if (modifyColumnsCommand != null) number++;
            return number * 30 + 15;
        }

        /// <summary>
        /// True when the horizontal scroll offset in overlay units exceeds the left panel width by
        /// more than MaximumDistanceFromDocToButtons; for example, offset 120 with panel 40 is
        /// true, offset 30 is false.
        /// </summary>
        private bool MaximumDistanceFromDocToButtonsRuleActive(WpTextControlOverlay textControlOverlay)
        {
            var offsetX = Math.Abs(textControlUserControl.TextControl.ScrollLocation.X) / dpiX;
            return offsetX - textControlOverlay.LeftButtonsStackPanel.ActualWidth > MaximumDistanceFromDocToButtons;
        }

        /// <summary>
        /// True when the section's left edge is less than MinimumDistanceFromSectionsToButtons
        /// beyond the panel width. With the constant at 0, this means sectionRect.X is below the
        /// panel width.
        /// </summary>
        private bool MinimumDistanceFromSectionsToButtonsRuleActive(WpTextControlOverlay textControlOverlay, Rect sectionRect)
        {
            return MinimumDistanceFromSectionsToButtons > sectionRect.X - textControlOverlay.LeftButtonsStackPanel.ActualWidth;
        }

        /// <summary>
        /// Wrapper that Show awaits.
        /// </summary>
        private async Task ShowOverlay(string bm, WpTextControlOverlay textControlOverlay, Rect paragraphRect, 
            Rect sectionRect, Rect nodeRect, int line, SectionFormat thisPageFormat)
        {
            await ShowOverlayBeginAsync(bm, textControlOverlay, paragraphRect, sectionRect, nodeRect, line, thisPageFormat);
        }

        /// <summary>
        /// UpdateCommands runs first because every later layout step reads which commands are null.
        /// If the stored bookmark changed while this ran, the overlay stays hidden.
        /// TaskCanceledException is swallowed; other exceptions propagate to Show.
        /// </summary>
        private async Task ShowOverlayBeginAsync(string bm, WpTextControlOverlay textControlOverlay, Rect paragraphRect, 
            Rect sectionRect, Rect nodeRect, int line, SectionFormat thisPageFormat)
        {
            try
            {
                bool isTableCommands;
                if (!UpdateCommands(TextControlUserControl.GetModel() as TWordProcessorModel, TextControlUserControl.WpCommands, out isTableCommands))
                {
                    Close();
                    return;
                }
                // Must precede UpdateSectionArea, which subtracts the grid's left margin when
                // placing the section rectangle.
                SetOverlayGridLeftThickness(textControlOverlay, sectionRect);
                UpdateSectionArea(textControlOverlay, sectionRect, nodeRect, thisPageFormat);
                UpdateParagraphArea(textControlOverlay, paragraphRect, sectionRect, isTableCommands);
                SetLeftButtonsStackPanelTopThickness(textControlOverlay, paragraphRect, nodeRect);
                if (bm != CurrentHooveredBookmark) // for protection
                    return;
                // The overlay becomes visible only after all its parts are laid out, so it never
                // appears at the previous hover's position.
                if (this.textControlOverlay.Visibility != Visibility.Visible)
                    this.textControlOverlay.Visibility = Visibility.Visible;
                if (this.textControlOverlay.Visibility != Visibility.Visible)
                    await RunStoryboardAsync(FadingInOverlayGridStoryboard, line);
            }
            catch (TaskCanceledException)
            {
            }
        }

        /// <summary>
        /// Lifts the left panel so its first buttons end at the node's top. The top margin is the
        /// node Y minus the heights of the insert page break and insert-before buttons (plus
        /// remove-empty-line when present), floored at 0. The paragraph buttons are pushed down by
        /// how far the paragraph starts below the node. For example, node Y 200 with buttons 24 +
        /// 24 gives 152, and paragraph Y 260 gives 60.
        /// </summary>
        private void SetLeftButtonsStackPanelTopThickness(WpTextControlOverlay textControlOverlay, Rect prect, Rect srect)
        {
            double firstButtonsHeight = textControlOverlay.InsertPageBreakButton.ActualHeight
                                        + textControlOverlay.InsertEmptyLineBeforeParagraphButton.ActualHeight;
            if (removeEmptyLineCommand != null)
                firstButtonsHeight += textControlOverlay.RemoveEmptyLineButton.ActualHeight;
            var margin = Math.Max(srect.Y - firstButtonsHeight, 0);
            textControlOverlay.LeftButtonsStackPanel.Margin = new Thickness(0, margin, 0, 0);
            var paragraphButtonsMargin = prect.Y - srect.Y;
            textControlOverlay.ParagraphButtonsStackPanel.Margin = paragraphButtonsMargin > 0 ? new Thickness(0, paragraphButtonsMargin, 0, 0) : new Thickness(0);
        }

        /// <summary>
        /// Wraps one storyboard run in a task that completes from the Completed event. The handler
        /// detaches itself, so repeated runs do not stack handlers. A null storyboard gives a task
        /// already faulted with ArgumentNullException.
        /// </summary>
        private Task RunStoryboardAsync(Storyboard storyboard, int line)
        {
            var tcs = new TaskCompletionSource<bool>();

            if (storyboard == null)
            {
                tcs.SetException(new ArgumentNullException());
            }
            else
            {
                EventHandler onComplete = null;
                onComplete = (s, e) =>
                {
                    storyboard.Completed -= onComplete;
                    tcs.SetResult(true);
                };

                storyboard.Completed += onComplete;
                storyboard.Begin();
            }

            return tcs.Task;
        }

        /// <summary>
        /// Pushes the current RightButtonPanelHeight binding values into the section, paragraph and
        /// node shapes right away, after the right-hand buttons changed visibility. Shapes without
        /// such a binding are skipped.
        /// </summary>
        private void ForceUpdateRightPanelHeightTargets(WpTextControlOverlay textControlOverlay)
        {
            var expression = BindingOperations.GetBindingExpression(textControlOverlay.SectionRectangle,
                                                            WpOverlayShape.RightButtonPanelHeightProperty);
            if (expression != null)
                expression.UpdateTarget();
            expression = BindingOperations.GetBindingExpression(textControlOverlay.ParagraphRectangle, 
                                                                WpOverlayShape.RightButtonPanelHeightProperty);
            if (expression != null)
                expression.UpdateTarget();
            expression = BindingOperations.GetBindingExpression(textControlOverlay.NodeRectangle,
                                                                WpOverlayShape.RightButtonPanelHeightProperty);
            if (expression != null)
                expression.UpdateTarget();
        }

        /// <summary>
        /// Places the right-hand buttons (edit, page margins, columns) with their right edges 5
        /// inside the section rectangle's right edge. Only the first button placed gets the
        /// section's top offset; SetButtonPosition then zeroes top, so later buttons get only the
        /// fixed 4.
        /// </summary>
        private void UpdateSectionButtons(WpTextControlOverlay textControlOverlay)
        {
            // UPDATE PAGE BREAK COMMANDS BUTTONS
            UpdateInsertPageBreakButton();

            // UPDATE RIGHT BUTTONS
            double top, buttonLeftStart;
            var rect = textControlOverlay.SectionRectangle.Margin;
            top = rect.Top + 1;
            buttonLeftStart = textControlOverlay.SectionRectangle.Margin.Left + textControlOverlay.SectionRectangle.Width;
            if (gotoExternalSourceCommand != null)
            {
                SetButtonPosition(textControlOverlay.EditButton, buttonLeftStart, ref top);
                GotoExternalSourceButtonVisibility = Visibility.Visible;
            }
            if (editPageMarginsCommand != null)
            {
                SetButtonPosition(textControlOverlay.PageMarginsButton, buttonLeftStart, ref top);
                EditPageMarginsButtonVisibility = Visibility.Visible;
            }
            if (modifyColumnsCommand != null)
            {
                SetButtonPosition(textControlOverlay.ModifyColumnsButton, buttonLeftStart, ref top);
                ModifyColumnsButtonVisibility = Visibility.Visible;
            }
            UpdateRemovePageBreakButton();
            ForceUpdateRightPanelHeightTargets(textControlOverlay);
        }

        /// <summary>
        /// Puts the button's right edge 5 units left of buttonLeftStart and its top 4 below
        /// topMargin. For example, start 700, width 24 and top 151 give the margin (671, 155).
        /// </summary>
        private void SetButtonPosition(Button button, double buttonLeftStart, ref double topMargin)
        {
            double left = buttonLeftStart - button.Width - 5;
            button.Margin = new Thickness(left, topMargin + 4, 0, 0);
            topMargin = 0;
        }

        /// <summary>
        /// Each call replaces its own adorner, so calling this again does not duplicate buttons.
        /// </summary>
        private void UpdateParagraphButtons(WpTextControlOverlay textControlOverlay, 
            Rect paragraphRect, Rect sectionRect)
        {
            UpdateInsertEmptyLineBeforeParagraphButton(paragraphRect, sectionRect);
            UpdateRemoveEmptyLineButton();
            UpdateInsertEmptyLineAfterParagraphButton();
        }

        /// <summary>
        /// For main text this covers the hovered paragraph's lines; for any other part it covers
        /// all lines of the part. It also clears both page-cover flags on every hover.
        /// </summary>
        private Rect GetParagraphRect(IFormattedText hoveredTextPart, DocumentTextPartKind textPartKind, 
            Paragraph hoveredParagraph, int line)
        {
            var paragraphRect = textPartKind == DocumentTextPartKind.Main
                           ? GetRect(hoveredTextPart, hoveredParagraph.StartLine, hoveredParagraph.Lines)
                           : GetRect(hoveredTextPart, 1, hoveredTextPart.Lines.Count);
            ParagraphCoversPagesAbove = false;
            ParagraphCoversPagesBelow = false;
            return ToPixelsRect(paragraphRect, textPartKind);
        }

        private Rect GetNodeRect(IFormattedText hoveredTextPart, DocumentTextPartKind textPartKind, 
            Paragraph hoveredParagraph, int line)
        {
            return DoGetSectionNodeRect(hoveredTextPart, textPartKind, hoveredParagraph, line, nodeInfos);
        }

        private Rect GetSectionRect(IFormattedText hoveredTextPart, DocumentTextPartKind textPartKind, 
            Paragraph hoveredParagraph, int line)
        {
            return DoGetSectionNodeRect(hoveredTextPart, textPartKind, hoveredParagraph, line, sectionInfos);
        }

        /// <summary>
        /// A rectangle counts as found unless all four edges are 0, which is what
        /// DoGetSectionNodeRect returns when the hovered paragraph is in no group.
        /// </summary>
        private bool IsValidRect(Rect rect)
        {
            return (rect.Left != 0 || rect.Right != 0 || rect.Top != 0 || rect.Bottom != 0);
        }

        /// <summary>
        /// For main text, it takes the first group containing the hovered paragraph number and
        /// keeps only that group's lines on currentPageNumber; the fade flags record whether the
        /// group also spans earlier or later pages. Other parts use all their lines. With no match,
        /// it returns an all-zero Rect without touching the fade properties. A rectangle starting
        /// above the view also sets SectionFadeIn.
        /// </summary>
        private Rect DoGetSectionNodeRect(IFormattedText hoveredTextPart, DocumentTextPartKind textPartKind, 
            Paragraph hoveredParagraph, int line, List<NodeInfo> list)
        {
            int startLine = -1, numberOfLines = 1;
            bool sectionFadeIn = false, sectionFadeOut = false;
            if (textPartKind == DocumentTextPartKind.Main)
            {
                foreach (var nodeInfo in list)
                {
                    if (nodeInfo.TextPartKind == textPartKind && nodeInfo.HasParagraph(hoveredParagraph.Number))
                    {
                        startLine = nodeInfo.GetStartLine(currentPageNumber);
                        numberOfLines = nodeInfo.GetNumberOfLines(currentPageNumber);
                        sectionFadeIn = !nodeInfo.FirstPage(currentPageNumber);
                        sectionFadeOut = !nodeInfo.LastPage(currentPageNumber);
                        break;
                    }
                }
            }
            else
            {
                startLine = 1;
                numberOfLines = hoveredTextPart.Lines.Count;
            }
            if (startLine == -1)
                return new Rect(0, 0, 0, 0);
            var nodeTargetRect = GetRect(hoveredTextPart, startLine, numberOfLines);
            var result = ToPixelsRect(nodeTargetRect, textPartKind);
            SectionFadeIn = sectionFadeIn || result.Y < 0;
            SectionFadeOut = sectionFadeOut;
            return result;
        }

        /// <summary>
        /// Blocks the caller until any node info rebuild finishes. It then returns the
        /// ParagraphStart of the first target in text order whose name contains bookmarkId as a
        /// substring, or -1 when none does. An id that is part of a longer name can match that name
        /// first, and a target never matched to a paragraph returns 0.
        /// </summary>
        public int FindBookmarkIdPosition(string bookmarkId)
        {
            if (updatingNodeInfo.WaitOne())
            {
                foreach (var target in targetList)
                {
                    if (target.Value.Bookmark.Contains(bookmarkId))
                        return target.Value.ParagraphStart;
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Negative positions do nothing. Otherwise it closes the overlay without disabling hover
        /// and scrolls so the character after textPosition sits scrollBack units below the top;
        /// horizontal scroll becomes 0. For example, position 99 with scrollBack 300 and
        /// TextChars[100] at Y 5000 gives 4700. Past the last character, it scrolls to the top of
        /// the last line.
        /// </summary>
        public void ScrollToTextPosition(int textPosition, int scrollBack)
        {
            if (textPosition < 0)
                return;
            Close(false);
            System.Windows.Point scrollToPoint;
            if (textPosition + 1 <= TextControlUserControl.TextControl.TextChars.Count)
                scrollToPoint = new System.Windows.Point(0, TextControlUserControl.TextControl.TextChars[textPosition + 1].Bounds.Y - scrollBack);
            else
                scrollToPoint = new System.Windows.Point(0, 
                    TextControlUserControl.TextControl.Lines[TextControlUserControl.TextControl.Lines.Count].TextBounds.Y);
            TextControlUserControl.TextControl.ScrollLocation = scrollToPoint;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the adorners from the layer, unhooks the global input handler and the timer's
        /// Tick, and clears and drops the lists. It then disposes any adorner that
        /// ClearButtonAdorners did not already remove, releases the wait handle and drops every
        /// command. Afterwards most members would dereference null fields, so no mouse event, Show
        /// or lookup may reach the instance.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    ClearButtonAdorners();
                    // The InputManager is application-wide, so without this unsubscription its
                    // event would keep the instance reachable.
                    InputManager.Current.PreNotifyInput -= CurrentOnPreNotifyInput;
                    fadeOutTimer.Tick -= TimerTick;
                    fadeOutTimer = null;
                    textControlUserControl = null;
                    targetList.Clear();
                    targetList = null;
                    nodeInfos.Clear();
                    nodeInfos = null;
                    sectionInfos.Clear();
                    sectionInfos = null;
                    currentHooveredBookmark = null;
                    if (insertPageBreakButtonAdorner != null)
                    {
                        insertPageBreakButtonAdorner.Dispose();
                        insertPageBreakButtonAdorner = null;
                    }
                    if (removePageBreakButtonAdorner != null)
                    {
                        removePageBreakButtonAdorner.Dispose();
                        removePageBreakButtonAdorner = null;
                    }
                    if (insertEmptyLineBeforeParagraphAdorner != null)
                    {
                        insertEmptyLineBeforeParagraphAdorner.Dispose();
                        insertEmptyLineBeforeParagraphAdorner = null;
                    }
                    if (removeEmptyLineButtonAdorner != null)
                    {
                        removeEmptyLineButtonAdorner.Dispose();
                        removeEmptyLineButtonAdorner = null;
                    }
                    if (insertEmptyLineAfterParagraphAdorner != null)
                    {
                        insertEmptyLineAfterParagraphAdorner.Dispose();
                        insertEmptyLineAfterParagraphAdorner = null;
                    }
                    if (updatingNodeInfo != null)
                    {
                        updatingNodeInfo.Dispose();
                        updatingNodeInfo = null;
                    }
					insertPageBreakCommand = null;
					removePageBreakCommand = null;
					insertEmptyLineBeforeParagraphCommand = null;
					removeEmptyLineCommand = null;
					insertEmptyLineAfterParagraphCommand = null;
					gotoExternalSourceCommand = null;
					editPageMarginsCommand = null;
					modifyColumnsCommand = null;
					modifyLayoutCommand = null;
                }
            }
            disposed = true;
        }

        #endregion
        #endregion
        #region .: Private classes :.
        /// <summary>
        /// One document target: Bookmark is its name, replaced by the RTF file's name when the
        /// counts match. ParagraphStart and ParagraphEnd give the inclusive range of the paragraph
        /// the target starts; RebuildNodeInfos fills them, and they stay 0 otherwise.
        /// </summary>
        private class TargetItems
        {
            public int ParagraphStart { get; set; }
            public int ParagraphEnd { get; set; }
            public string Bookmark { get; set; }
        }
        #endregion
    }
}
