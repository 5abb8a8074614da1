/*
 * Drives the view-mode popup built from eight mode buttons and a slider. Moving the slider
 * converts its value through ViewModeChooserHelper into a view mode and icon size, which are
 * written to the shell model's view controller. Clicking a button moves the slider to that
 * button's tick, which runs the same slider handler. Slider ticks, maximum and value are rebuilt
 * from the current mode and size when the template is applied, when the controller changes, and
 * each time the owning popup opens.
 */
namespace DevExpress.Xpf.Dialogs {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Controls;
    using DevExpress.Mvvm.UI.Native;
    using System.Linq.Expressions;
    using DevExpress.Mvvm.Native;
    using DevExpress.Dialogs.Core.View;
    using DevExpress.Xpf.Bars;
    using DevExpress.Dialogs.Core.Base.Helpers;

    [TemplatePart(Name = PART_ExtraLargeIconButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_LargeIconButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_MediumIconButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_SmallIconButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_ListButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_DetailsButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_TilesButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_ContentButton, Type = typeof(ViewModeBarButton))]
    [TemplatePart(Name = PART_Slider, Type = typeof(Slider))]
    class ViewModeChooserPopupControl : Control {
        const string PART_ExtraLargeIconButton   = "PART_ExtraLargeIconButton";
        const string PART_LargeIconButton        = "PART_LargeIconButton";
        const string PART_MediumIconButton       = "PART_MediumIconButton";
        const string PART_SmallIconButton        = "PART_SmallIconButton";
        const string PART_ListButton             = "PART_ListButton";
        const string PART_DetailsButton          = "PART_DetailsButton";
        const string PART_TilesButton            = "PART_TilesButton";
        const string PART_ContentButton          = "PART_ContentButton";
        const string PART_Slider                 = "PART_Slider";

        public static readonly DependencyProperty DialogControllerProperty;
        public static readonly DependencyProperty PopupOwnerProperty;

        /// <summary>
        /// Both properties default to null; the PopupOwner callback receives the old owner so its
        /// Opened handler can be moved.
        /// </summary>
        static ViewModeChooserPopupControl() {
            DependencyPropertyRegistrator<ViewModeChooserPopupControl>
                .New()
                .Register(x => x.DialogController
                   ,out DialogControllerProperty
                   ,null
                   ,(o, e) => o.OnDialogControllerChanged((FileDialogController)e.OldValue)
                )
                .Register(x => x.PopupOwner
                   , out PopupOwnerProperty
                   , null
                   , (o, e) => o.OnPopupOwnerChanged((IPopupControl)e.OldValue)
                )
                .OverrideDefaultStyleKey();
        }



        public FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }

        public IPopupControl PopupOwner {
            get { return (IPopupControl)GetValue(PopupOwnerProperty); }
            set { SetValue(PopupOwnerProperty, value); }
        }

        Slider Slider { get; set; }
        /// <summary>
        /// Holds a deferred Select query, not a list of buttons.
        /// </summary>
        IEnumerable<ViewModeBarButton> ViewModeButtons { get; set; }
        ViewModeChooserHelper ViewModeChooserHelper { get; set; }
        DevExpress.Dialogs.Core.TreeViewModel ShellModel { get { return DialogController.With(x => x.ShellModel); } }
        /// <summary>
        /// Part names of the eight mode buttons, in the order the query looks them up.
        /// </summary>
        string[] ViewModeButtonsPARTNames =  {PART_ExtraLargeIconButton, PART_LargeIconButton,  PART_MediumIconButton, PART_SmallIconButton, PART_ListButton,
                                               PART_DetailsButton,       PART_TilesButton,      PART_ContentButton};
   

        public override void OnApplyTemplate() {
            // Removes handlers from the current slider and buttons before the parts are looked up
            // again.
            UnsubscribeEvents();
            base.OnApplyTemplate();
            Slider = GetTemplateChild(PART_Slider) as Slider;
            // Select is deferred, so GetTemplateChild runs each time the sequence is enumerated; a
            // missing part yields null, which Do skips, while a part of another type makes the
            // cast throw.
            ViewModeButtons = ViewModeButtonsPARTNames.Select(x => (ViewModeBarButton)GetTemplateChild(x));
            SubscribeEvents();
            // Runs after subscribing, so if this assignment changes Slider.Value, ValueChanged
            // fires and ChangeViewMode writes the derived mode and size back to the view
            // controller.
            UpdateSliderSetting();
        }
        void SubscribeEvents() {
            Slider.Do(x => x.ValueChanged += ChangeViewMode);
            ViewModeButtons.ForEach(button => button.Do(x => x.ItemClick += UpdateSliderValue));
        }
        void UnsubscribeEvents() {
            Slider.Do(x => x.ValueChanged -= ChangeViewMode);
            ViewModeButtons.ForEach(button => button.Do(x => x.ItemClick -= UpdateSliderValue));
        }

        void OnDialogControllerChanged(FileDialogController oldValue) {
            // Rebuilds the slider only for a non-null controller; clearing it leaves the slider as
            // it was.
            DialogController.Do(x => UpdateSliderSetting());
        }
        void OnPopupOwnerChanged(IPopupControl oldValue) {
            // Moves the Opened handler from the old owner to the new one, so only the current
            // popup triggers refreshes.
            oldValue.Do(x => x.Opened -= OnPopupOpen);
            PopupOwner.Do(x => x.Opened += OnPopupOpen);
        }
        void OnPopupOpen(object sender, EventArgs e) {
            // Refreshing on open lets the slider reflect mode changes made elsewhere and pick up
            // the slider's laid-out height, since WPF reports ActualHeight as 0 before layout.
            UpdateSliderSetting();
        }

        void ChangeViewMode(object sender, RoutedPropertyChangedEventArgs<double> e) {
             // Mode and icon size both come from the same tick value, so one slider position
             // always sets a matching pair.
             ViewMode newViewMode = ViewModeChooserHelper.GetTickValueViewMode(e.NewValue);
             int newIconSize = (int)ViewModeChooserHelper.GetTickValueIconSize(e.NewValue);
            ShellModel.Do(
                (x) => {
                    x.ViewController.Mode = newViewMode;
                    x.ViewController.IconSize = newIconSize;
                    if (newViewMode != ViewHelper.GetIcon_IconModeBySize(newIconSize)) {
                        x.ViewController.IconSize = newIconSize;
                    }
                }
            );
        }

        void UpdateSliderValue(object sender, RoutedEventArgs e) {
            var button = sender as ViewModeBarButton; 
            // Ignores clicks from anything other than a mode button, and clicks made before
            // UpdateSliderSetting has created the helper.
            if(button == null || ViewModeChooserHelper == null) return;
            // Setting the value raises ValueChanged when it differs, so a button click applies its
            // mode through ChangeViewMode, the same path as dragging.
            Slider.Value = ViewModeChooserHelper.GetViewModeTickValue(button.ViewMode);
        }
        void UpdateSliderSetting() {
            // Needs both the model, for the current mode, and the slider, for its height.
            if (ShellModel == null || Slider == null) return;
            // The helper is recreated when none exists or the slider height changed; one built
            // while ActualHeight was 0 is replaced once the slider has a real height.
            if (ViewModeChooserHelper == null || ViewModeChooserHelper.Maximum != Slider.ActualHeight) {
                ViewModeChooserHelper = new ViewModeChooserHelper(Slider.ActualHeight);
            }

            // Integer ticks from the helper are converted to doubles because DoubleCollection
            // holds doubles.
            Slider.Ticks = new DoubleCollection(ViewModeChooserHelper.GetTicks().Select(x => (double)x));
            Slider.Maximum = ViewModeChooserHelper.Maximum;
            // Places the thumb at the tick for the view controller's current mode and icon size.
            Slider.Value = ViewModeChooserHelper.GetIconSizeTick(ShellModel.ViewController.Mode, ShellModel.ViewController.IconSize);
        }
    }
}
