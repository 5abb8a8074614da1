/*
 * Holds the look of a context menu as bindable settings: seven colors (background, item, glyph,
 * hover, disabled, foreground and separator), two font families, a font size, and widths and
 * heights for item images and glyphs. Each setting is a dependency property with a plain CLR
 * wrapper, so its value can come from XAML, a style or a binding. No registration has a change
 * callback, coercion or validation, so setting a value only stores it and notifies bindings.
 * Nothing in this class reads the values back.
 */
using System.Windows;

namespace DevExpress.Xpf.Dialogs.ContextMenu {
	/// <summary>
	/// Deriving from DependencyObject is what lets these values take part in styles and bindings;
	/// it also gives each instance the dispatcher affinity of DependencyObject, so reads and writes
	/// belong on the thread that created it.
	/// </summary>
	public sealed class ContextMenuResources :DependencyObject {

	    /// <summary>
	    /// The registered name string must match the wrapper's name, since XAML and bindings find
	    /// the property by that string and call GetValue/SetValue directly, bypassing the wrapper.
	    /// default(Color) has all four channels at zero, so an unset color is fully transparent
	    /// rather than opaque black.
	    /// </summary>
	    public static readonly DependencyProperty MenuBackgroudColorProperty =
	    	DependencyProperty.Register("MenuBackgroudColor", typeof(System.Windows.Media.Color), typeof(ContextMenuResources), new PropertyMetadata(default(System.Windows.Media.Color)));
		 
		/// <summary>
		/// Keep this a bare wrapper: logic added here would not run when XAML or a binding sets the
		/// value through the property system.
		/// </summary>
		public System.Windows.Media.Color  MenuBackgroudColor {
		    get { return (System.Windows.Media.Color)GetValue(MenuBackgroudColorProperty); }
		    set { SetValue(MenuBackgroudColorProperty, value); }
	    }
        /// <summary>
        /// Same pattern as the background color: reads as transparent until a value is assigned.
        /// </summary>
        public static readonly DependencyProperty MenuItemGlyphColorProperty =
            DependencyProperty.Register("MenuItemGlyphColor", typeof(System.Windows.Media.Color), typeof(ContextMenuResources), new PropertyMetadata(default(System.Windows.Media.Color)));

        public System.Windows.Media.Color MenuItemGlyphColor {
            get { return (System.Windows.Media.Color)GetValue(MenuItemGlyphColorProperty); }
            set { SetValue(MenuItemGlyphColorProperty, value); }
        }

        /// <summary>
        /// Unset reads as transparent; an assigned value is stored as given.
        /// </summary>
        public static readonly DependencyProperty MenuItemColorProperty =
	    	DependencyProperty.Register("MenuItemColor", typeof(System.Windows.Media.Color), typeof(ContextMenuResources), new PropertyMetadata(default(System.Windows.Media.Color)));
		 
		public System.Windows.Media.Color  MenuItemColor {
		    get { return (System.Windows.Media.Color)GetValue(MenuItemColorProperty); }
		    set { SetValue(MenuItemColorProperty, value); }
	    }

		/// <summary>
		/// Registered with no change callback, so assigning it triggers nothing beyond binding
		/// notifications.
		/// </summary>
		public static readonly DependencyProperty MenuItemHoverColorProperty =
			DependencyProperty.Register("MenuItemHoverColor", typeof(System.Windows.Media.Color), typeof(ContextMenuResources), new PropertyMetadata(default(System.Windows.Media.Color)));

		public System.Windows.Media.Color MenuItemHoverColor {
			get { return (System.Windows.Media.Color)GetValue(MenuItemHoverColorProperty); }
			set { SetValue(MenuItemHoverColorProperty, value); }
		}
        
		/// <summary>
		/// Also defaults to the transparent all-zero color until styled or bound.
		/// </summary>
		public static readonly DependencyProperty MenuItemDisabledColorProperty =
			DependencyProperty.Register("MenuItemDisabledColor", typeof(System.Windows.Media.Color), typeof(ContextMenuResources), new PropertyMetadata(default(System.Windows.Media.Color)));

		public System.Windows.Media.Color MenuItemDisabledColor {
			get { return (System.Windows.Media.Color)GetValue(MenuItemDisabledColorProperty); }
			set { SetValue(MenuItemDisabledColorProperty, value); }
		}
		
        /// <summary>
        /// Reference-typed setting: reads return null until a font family is assigned.
        /// </summary>
        public static readonly DependencyProperty MenuItemFontFamilyProperty =
				DependencyProperty.Register("MenuItemFontFamily", typeof(System.Windows.Media.FontFamily), typeof(ContextMenuResources), new PropertyMetadata(null));

		public System.Windows.Media.FontFamily MenuItemFontFamily {
			get { return (System.Windows.Media.FontFamily)GetValue(MenuItemFontFamilyProperty); }
			set { SetValue(MenuItemFontFamilyProperty, value); }
		}
        /// <summary>
        /// Kept separate from MenuItemFontFamily, so the two can differ; it is also null until
        /// assigned.
        /// </summary>
        public static readonly DependencyProperty MenuItemGlyphFontFamilyProperty =
		DependencyProperty.Register("MenuItemGlyphFontFamily", typeof(System.Windows.Media.FontFamily), typeof(ContextMenuResources), new PropertyMetadata(null));

        public System.Windows.Media.FontFamily MenuItemGlyphFontFamily {
            get { return (System.Windows.Media.FontFamily)GetValue(MenuItemGlyphFontFamilyProperty); }
            set { SetValue(MenuItemGlyphFontFamilyProperty, value); }
        }

        /// <summary>
        /// Reads 0.0 until assigned; with no validation callback, negative or NaN values are stored
        /// as given.
        /// </summary>
        public static readonly DependencyProperty MenuItemFontSizeProperty =
				DependencyProperty.Register("MenuItemFontSize", typeof(double), typeof(ContextMenuResources), new PropertyMetadata(0.0));

		public double MenuItemFontSize {
			get { return (double)GetValue(MenuItemFontSizeProperty); }
			set { SetValue(MenuItemFontSizeProperty, value); }
		}
		
				
        /// <summary>
        /// Width and height are independent properties with no link between them, so setting one
        /// leaves the other at its own value, 0.0 by default.
        /// </summary>
        public static readonly DependencyProperty MenuItemImageWidthProperty =
				DependencyProperty.Register("MenuItemImageWidth", typeof(double), typeof(ContextMenuResources), new PropertyMetadata(0.0));

		public double MenuItemImageWidth {
			get { return (double)GetValue(MenuItemImageWidthProperty); }
			set { SetValue(MenuItemImageWidthProperty, value); }
		}
		
		
        /// <summary>
        /// Paired with MenuItemImageWidth only by name; each must be set on its own.
        /// </summary>
        public static readonly DependencyProperty MenuItemImageHeightProperty =
				DependencyProperty.Register("MenuItemImageHeight", typeof(double), typeof(ContextMenuResources), new PropertyMetadata(0.0));

		public double MenuItemImageHeight {
			get { return (double)GetValue(MenuItemImageHeightProperty); }
			set { SetValue(MenuItemImageHeightProperty, value); }
		}
        /// <summary>
        /// Glyph sizes follow the same pattern as image sizes: independent doubles defaulting to
        /// 0.0.
        /// </summary>
        public static readonly DependencyProperty MenuItemGlyphWidthProperty =
    DependencyProperty.Register("MenuItemGlyphWidth", typeof(double), typeof(ContextMenuResources), new PropertyMetadata(0.0));

        public double MenuItemGlyphWidth {
            get { return (double)GetValue(MenuItemGlyphWidthProperty); }
            set { SetValue(MenuItemGlyphWidthProperty, value); }
        }


        /// <summary>
        /// Defaults to 0.0 and is not tied to MenuItemGlyphWidth.
        /// </summary>
        public static readonly DependencyProperty MenuItemGlyphHeightProperty =
				DependencyProperty.Register("MenuItemGlyphHeight", typeof(double), typeof(ContextMenuResources), new PropertyMetadata(0.0));

        public double MenuItemGlyphHeight {
            get { return (double)GetValue(MenuItemGlyphHeightProperty); }
            set { SetValue(MenuItemGlyphHeightProperty, value); }
        }

        /// <summary>
        /// A Color, not a Brush, like the other color settings here; unset reads as transparent.
        /// </summary>
        public static readonly DependencyProperty MenuItemForegroundProperty =
	    	DependencyProperty.Register("MenuItemForeground", typeof(System.Windows.Media.Color), typeof(ContextMenuResources), new PropertyMetadata(default(System.Windows.Media.Color)));
		 
		public System.Windows.Media.Color  MenuItemForeground {
		    get { return (System.Windows.Media.Color)GetValue(MenuItemForegroundProperty); }
		    set { SetValue(MenuItemForegroundProperty, value); }
	    }

		/// <summary>
		/// Last setting; like the other colors, it reads as transparent until assigned.
		/// </summary>
		public static readonly DependencyProperty MenuSeparatorColorProperty =
				DependencyProperty.Register("MenuSeparatorColor", typeof(System.Windows.Media.Color), typeof(ContextMenuResources), new PropertyMetadata(default(System.Windows.Media.Color)));

		public System.Windows.Media.Color MenuSeparatorColor {
			get { return (System.Windows.Media.Color)GetValue(MenuSeparatorColorProperty); }
			set { SetValue(MenuSeparatorColorProperty, value); }
		}

	}
}
