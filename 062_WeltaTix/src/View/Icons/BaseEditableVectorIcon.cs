/*
 * Base for vector icons drawn at a 256-unit design size. It exposes ScaleBaseX and ScaleBaseY for
 * the icon's XAML to scale by. These come from the control's actual size until IconSize is first
 * changed, and from ScaleX/ScaleY after that. OnSizeChanged and the ScaleX/ScaleY setters raise
 * PropertyChanged for the ScaleBase values, because those are plain computed properties that
 * cannot notify on their own. Setting IsLocked swaps Foreground and Background for faint grey
 * versions and keeps the originals in two fields so that unlocking can put them back.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WeltaTix.View.Icons
{
    public abstract class BaseEditableVectorIcon : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The default of 1 leaves the design size unscaled. OnIconSizeChanged writes this property
        /// through the CLR setter, so the ScaleBaseX notification below also fires.
        /// </summary>
        public static readonly DependencyProperty ScaleXProperty =
            DependencyProperty.Register("ScaleX", typeof(double), typeof(BaseEditableVectorIcon),
                                        new FrameworkPropertyMetadata((Double)1));
        public static readonly DependencyProperty ScaleYProperty =            
            DependencyProperty.Register("ScaleY", typeof(double), typeof(BaseEditableVectorIcon),
                                        new FrameworkPropertyMetadata((Double)1));

        public virtual double ScaleX
        {
            get { return (Double)GetValue(ScaleXProperty); }
            set
            {
                SetValue(ScaleXProperty, value);
                // ScaleBaseX is computed, so bindings to it refresh only when told. The new value
                // shows once the icon is locked to IconSize.
                NotifyPropertyChanged("ScaleBaseX");
            }
        }

        public virtual double ScaleY
        {
            get { return (Double)GetValue(ScaleYProperty); }
            set
            {
                SetValue(ScaleYProperty, value);
                NotifyPropertyChanged("ScaleBaseY");
            }
        }


        public static readonly DependencyProperty IsLockedProperty =
            DependencyProperty.Register("IsLocked", typeof(bool), typeof(BaseEditableVectorIcon),
                                        new PropertyMetadata(false, OnIsLockedChangedCallBack));

        /// <summary>
        /// WPF calls this only when IsLocked actually changes, so a lock is always followed by an
        /// unlock before the colors are saved again.
        /// </summary>
        private static void OnIsLockedChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BaseEditableVectorIcon source = (BaseEditableVectorIcon)d;            
            source.OnIsLockedChanged();
        }
        /// <summary>
        /// A default Color (all channels zero) marks that nothing is saved. The saved colors are
        /// kept while locked and cleared on unlock.
        /// </summary>
        Color _activeForeground = new Color();
        Color _activeBackground = new Color();

        private void OnIsLockedChanged()
        {

            Color background = this.Background;
            Color foreground = this.Foreground;
            if (this.IsLocked)
            {
                // The original is saved only if none is saved yet, so the grey colors never
                // overwrite it.
                if (this._activeBackground == new Color()) _activeBackground = background;
                if (this._activeForeground == new Color()) _activeForeground = foreground;

                // Each color becomes a weighted grey of its channels; for example, pure red
                // (255,0,0) gives 255*0.3 = 76.5, cast to 76, and becomes ARGB (64,76,76,76), a
                // mostly transparent grey.
                byte intensity = (byte)(background.R * 0.3f + background.G * 0.59f + background.B * 0.11f);
                byte intensity1 = (byte)(foreground.R * 0.3f + foreground.G * 0.59f + foreground.B * 0.11f);

                background = Color.FromArgb(64, intensity, intensity, intensity);
                foreground = Color.FromArgb(64, intensity1, intensity1, intensity1);
            }
            else
            {
                // Each saved color is restored and then cleared; if none was saved, the current
                // color stays as it is.
                if (this._activeBackground != new Color())
                {
                    background = this._activeBackground;
                    this._activeBackground = new Color();
                }
                if (this._activeForeground != new Color())
                {
                    foreground = this._activeForeground;
                    this._activeForeground = new Color();
                }
            }
            this.Foreground = foreground;
            this.Background = background;
        }

        public virtual bool IsLocked
        {
            get { return (bool)GetValue(IsLockedProperty); }
            set { SetValue(IsLockedProperty, value); }
        }

        public static readonly DependencyProperty IconSizeProperty =
            DependencyProperty.Register("IconSize", typeof(VectorIconSize), typeof(BaseEditableVectorIcon),
                                        new PropertyMetadata(VectorIconSize.Size_256, OnIconSizeChanged));

        public virtual VectorIconSize IconSize
        {
            get { return (VectorIconSize)GetValue(IconSizeProperty); }
            set { SetValue(IconSizeProperty, value); }
        }

        /// <summary>
        /// The lock flag is set before the size check, so even Size_Custom switches ScaleBase over
        /// to ScaleX/ScaleY. The default Size_256 never triggers this callback, so an icon whose
        /// IconSize is never changed keeps following its actual size.
        /// </summary>
        private static void OnIconSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BaseEditableVectorIcon control = d as BaseEditableVectorIcon;
            control.LockedToIconSize = true;
            if (control.IconSize != VectorIconSize.Size_Custom)
            {
                // The enum's integer value is divided by the 256 design size; a value of 64 would
                // give 0.25 on both axes.
                double scale = (Int32)control.IconSize / 256.0;
                control.ScaleX = scale;
                control.ScaleY = scale;
            }
        }
        /// <summary>
        /// Starts false, so ScaleBase follows the control's size; the code here only ever sets it
        /// to true.
        /// </summary>
        private bool _lockedToIconSize = false;

        private bool LockedToIconSize
        {
            get { return _lockedToIconSize; }
            set { _lockedToIconSize = value; }
        }
        private double ComponentScaleX { get; set; }
        private double ComponentScaleY { get; set; }
        /// <summary>
        /// The drawing's scale: ScaleX when locked to IconSize, otherwise the size-derived factor
        /// from OnSizeChanged.
        /// </summary>
        public double ScaleBaseX
        {
            get { return _lockedToIconSize ? ScaleX : ComponentScaleX; }
        }
        public double ScaleBaseY
        {
            get { return _lockedToIconSize ? ScaleY : ComponentScaleY; }
        }

        /// <summary>
        /// Color-typed Background and Foreground, defaulting to transparent and white, are the
        /// values OnIsLockedChanged reads and greys out.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.Register("Background", typeof(Color), typeof(BaseEditableVectorIcon),
                                        new FrameworkPropertyMetadata(Brushes.Transparent.Color));

        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground", typeof(Color), typeof(BaseEditableVectorIcon),
                                        new PropertyMetadata(Brushes.White.Color));
        public Color Background
        {
            get { return (Color)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }
        public Color Foreground
        {
            get { return (Color)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        public BaseEditableVectorIcon()
        {
            // Every layout resize recomputes the component scale; both factors start at 1 until
            // the first resize.
            this.SizeChanged += new System.Windows.SizeChangedEventHandler(OnSizeChanged);
            this.ComponentScaleX = 1.0;
            this.ComponentScaleY = 1.0;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // For example, a 128 by 64 control gives ComponentScaleX 0.5 and ComponentScaleY 0.25.
            // Both notifications are raised even when the icon is locked to IconSize and ignores
            // these values.
            this.ComponentScaleY = e.NewSize.Height / 256.0;//256 is basic size of icon in Adobe Illustrator
            this.ComponentScaleX = e.NewSize.Width / 256.0;
            NotifyPropertyChanged("ScaleBaseX");
            NotifyPropertyChanged("ScaleBaseY");
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, the caller's member name is used; nothing is raised while no handler
        /// is attached.
        /// </summary>
        protected virtual void NotifyPropertyChanged([CallerMemberName]String propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
