/*
 * Measures and paints owner-drawn context menu items with System.Drawing, taking colors, fonts and
 * column sizes from a WPF resource dictionary loaded once in the constructor. MeasureItem and
 * DrawItem each switch on the item type and send buttons, check items and separators to their own
 * routines. Each row is laid out in three parts: a left image column MenuItemImageWidth wide, the
 * text, and a right column MenuItemGlyphWidth wide for the submenu arrow. Every method reads the
 * shared Resources object.
 */
using System;
using System.Linq;

using Color = System.Drawing.Color;
using Size = DevExpress.Dialogs.Core.Base.Structures.SIZE;
using MenuItemInfoBase = DevExpress.Dialogs.Core.ContextMenu.MenuItemInfoBase;
using ItemType = DevExpress.Dialogs.Core.ContextMenu.ItemType;
using Graphics = System.Drawing.Graphics;
using GraphicsUnit = System.Drawing.GraphicsUnit;
using RectangleF = System.Drawing.RectangleF;
using PointF = System.Drawing.PointF;
using Rectangle = System.Drawing.Rectangle;
using Image = System.Drawing.Image;
using Font = System.Drawing.Font;
using DrawItemInfo = DevExpress.Dialogs.Core.ContextMenu.DrawItemInfo;
using DrawItemState = DevExpress.Dialogs.Core.ContextMenu.DrawItemState;
using FontStyle = System.Drawing.FontStyle;
using ImageType = DevExpress.Dialogs.Core.ContextMenu.ImageType;
using SolidBrush = System.Drawing.SolidBrush;
using DevExpress.Xpf.Dialogs.ContextMenu;
using System.Windows;
using Color_ = System.Windows.Media.Color;

namespace DevExpress.Xpf.Dialogs.ContextMenu {
	class ContextMenuPainter : IContextMenuPainter {
		/// <summary>
		/// Key of the ContextMenuResources entry inside the loaded XAML dictionary.
		/// </summary>
		static string ContextMenuResourcesKey = "ContextMenuResources";
		readonly ContextMenuResources Resources;

		/// <summary>
		/// Setting Source loads Resources.xaml from the assembly through a pack URI. Resources is
		/// taken from that dictionary once and is only read afterwards.
		/// </summary>
		public ContextMenuPainter() {
			var resourceDictionary = new ResourceDictionary();
			resourceDictionary.Source = new Uri("pack://application:,,,/DevExpress.Xpf.Dialogs.v18.2;component/Themes/Resources/Resources.xaml");
			Resources = resourceDictionary[ContextMenuResourcesKey] as ContextMenuResources;
		}

		public System.Drawing.Color GetMenuBackGroundColor() {
			return Converters.ToDrawingColor(Resources.MenuBackgroudColor);
		}

		/// <summary>
		/// Any item type other than Button, Check or Separator throws NotImplementedException, the
		/// same as in DrawItem.
		/// </summary>
		public Size MeasureItem(Graphics g, MenuItemInfoBase menuItemInfo) {
			switch (menuItemInfo.ItemType) {
			case ItemType.Button:
				return MeasureButton(g, menuItemInfo);
			case ItemType.Check:
				return MeasureCheck(g, menuItemInfo);
			case ItemType.Separator:
				return MeasureSeparator(g, menuItemInfo);
			default:
				throw new NotImplementedException("Unsuported menu item type: " + menuItemInfo.ItemType);
			}
		}

		/// <summary>
		/// Width adds the image column, the text and the glyph column, and height is the tallest of
		/// the three. For example, a 24x24 image, 80x16 text and a 20x20 glyph give 124x24. The
		/// text is measured after the '&amp;' markers are removed.
		/// </summary>
		Size MeasureButton(Graphics g, MenuItemInfoBase menuItemInfo) {
			Size imageSize = Converters.MakeImageSize(Resources);
			Size glyph = Converters.MakeGlyphtSize(Resources);
			Size menuTextSize = Converters.RoundToSize(g.MeasureString(ConverMenuItemText(menuItemInfo.Text),
				Converters.GetMenuDrawingFont(Resources.MenuItemFontFamily, Resources.MenuItemFontSize, FontStyle.Regular)));
			int width = imageSize.cx + menuTextSize.cx + glyph.cx;
			int height = Math.Max(Math.Max(imageSize.cy, menuTextSize.cy), glyph.cy);
			return new Size(width, height);
		}

		/// <summary>
		/// Check items use the button size because the check mark is drawn in the image column.
		/// </summary>
		Size MeasureCheck(Graphics g, MenuItemInfoBase menuItemInfo) {
			return MeasureButton(g, menuItemInfo);
		}

		Size MeasureSeparator(Graphics g, MenuItemInfoBase menuItemInfo) {
			return GetSeparatorSize();
		}

		/// <summary>
		/// The separator is 7 units high with width 0, so it adds nothing to the width of the menu.
		/// </summary>
		Size GetSeparatorSize() {
			const int separatorHeight = 7;
			return new Size(0, separatorHeight);
		}

		public void DrawItem(Graphics g, MenuItemInfoBase menuItemInfo, DrawItemInfo drawInfo) {
			switch (menuItemInfo.ItemType) {
			case ItemType.Button:
				DrawButton(g, menuItemInfo, drawInfo);
				return;
			case ItemType.Check:
				DrawCheck(g, menuItemInfo, drawInfo);
				return;
			case ItemType.Separator:
				DrawSeparator(g, menuItemInfo, drawInfo);
				return;
			default:
				throw new NotImplementedException("Unsuported menu item type: " + menuItemInfo.ItemType);
			}
		}

		/// <summary>
		/// The background is filled first, and the image, text and glyph are then drawn over it.
		/// </summary>
		void DrawButton(Graphics g, MenuItemInfoBase menuItemInfo, DrawItemInfo drawInfo) {
			if (menuItemInfo.ItemType != ItemType.Button) return;
			DrawItemBackground(g, Converters.RoundToRectangle(drawInfo.Bounds), drawInfo.State);
			DrawItemImage(g, menuItemInfo.GetImage(ImageType.Menu), drawInfo.Bounds);
			DrawItemContent(g, menuItemInfo, drawInfo);
			DrawGlyph(g, drawInfo, menuItemInfo.HasSubMenu);
		}


		void DrawItemBackground(Graphics g, Rectangle bounds, DrawItemState state) {
			g.FillRectangle(new SolidBrush(Converters.ToDrawingColor(GetItemStateColor(state))), bounds);
		}

		/// <summary>
		/// Centers the image in the image column and vertically in the row. For example, a 24-wide
		/// column and a 16-wide image give an offset of 4.
		/// </summary>
		void DrawItemImage(Graphics g, Image image, RectangleF bounds) {
			if (image == null) return;
			var s = new PointF((float)(Resources.MenuItemImageWidth - image.Width) / 2.0f, (float)(bounds.Height - image.Height) / 2.0f);
			g.DrawImage(image, bounds.X + s.X, bounds.Y + s.Y);
		}
		/// <summary>
		/// The height used for vertical centering comes from the raw text and the resource font.
		/// The text is then drawn without '&amp;' in drawInfo.Font, starting at x =
		/// MenuItemImageWidth.
		/// </summary>
		void DrawItemContent(Graphics g, MenuItemInfoBase menuItemInfo, DrawItemInfo drawInfo) {
			Font font = Converters.GetMenuDrawingFont(Resources.MenuItemFontFamily, Resources.MenuItemFontSize, drawInfo.Font.Style);
			var textSize = g.MeasureString(menuItemInfo.Text, font).ToSize();
			g.DrawString(ConverMenuItemText(menuItemInfo.Text), drawInfo.Font,
				new SolidBrush(Converters.ToDrawingColor(GetItemForegroundColor(drawInfo.State))),
				new PointF((float)Resources.MenuItemImageWidth, drawInfo.Bounds.Y + (drawInfo.Bounds.Height - textSize.Height) / 2.0f));
		}

		/// <summary>
		/// Draws nothing for items without a submenu. The glyph is centered in the right column:
		/// Right=200, glyph width 20 and a measured width of 10 put it at x=185. It is centered
		/// vertically against MenuItemGlyphHeight measured from the top.
		/// </summary>
		void DrawGlyph(Graphics g, DrawItemInfo drawInfo, bool hasSubMenu) {
			if (!hasSubMenu) return;
			String glyphString = "\uE013";
			Font glyphFont = Converters.GetMenuDrawingFont(Resources.MenuItemGlyphFontFamily, Resources.MenuItemFontSize, drawInfo.Font.Style);
			System.Drawing.Size glyphSize = g.MeasureString(glyphString, glyphFont).ToSize();
			g.DrawString(glyphString, glyphFont, new SolidBrush(Converters.ToDrawingColor(Resources.MenuItemGlyphColor)),
				new PointF((float)(drawInfo.Bounds.Right - Resources.MenuItemGlyphWidth + (Resources.MenuItemGlyphWidth - glyphSize.Width) / 2.0), (float)(drawInfo.Bounds.Top + (Resources.MenuItemGlyphHeight - glyphSize.Height) / 2.0)));
		}

		void DrawCheck(Graphics g, MenuItemInfoBase menuItemInfo, DrawItemInfo drawInfo) {
			DrawItemBackground(g, Converters.RoundToRectangle(drawInfo.Bounds), drawInfo.State);
			DrawCheckImage(g, drawInfo);
			DrawItemContent(g, menuItemInfo, drawInfo);
			DrawGlyph(g, drawInfo, menuItemInfo.HasSubMenu);
		}

		/// <summary>
		/// Draws only when the Checked flag is set, centered in the image column in the same way as
		/// DrawItemImage.
		/// </summary>
		void DrawCheckImage(Graphics g, DrawItemInfo drawInfo) {
			if (!drawInfo.State.HasFlag(DrawItemState.Checked)) return;

			String checkString = "\uE001";
			Font glyphFont = Converters.GetMenuDrawingFont(Resources.MenuItemGlyphFontFamily, Resources.MenuItemFontSize, drawInfo.Font.Style);
			System.Drawing.Size checkSize = g.MeasureString(checkString, glyphFont).ToSize();

			PointF glyphLocation = new PointF((float)(Resources.MenuItemImageWidth - checkSize.Width) / 2.0f,
				(float)(drawInfo.Bounds.Height - checkSize.Height) / 2.0f);
			g.DrawString(checkString, glyphFont, new SolidBrush(Converters.ToDrawingColor(Resources.MenuItemGlyphColor)),
				new PointF(drawInfo.Bounds.X + glyphLocation.X, drawInfo.Bounds.Y + glyphLocation.Y));
		}

		void DrawSeparator(Graphics g, MenuItemInfoBase menuItemInfo, DrawItemInfo drawInfo) {
			// Draws a 1-unit line that starts after the image column and is centered in the 7-unit
			// slot with integer math, (7-1)/2 = 3. Its width is the bounds width minus the glyph
			// column.
			g.FillRectangle(new SolidBrush(Converters.ToDrawingColor(Resources.MenuSeparatorColor)), new RectangleF(drawInfo.Bounds.Left + (float)Resources.MenuItemImageWidth, drawInfo.Bounds.Top + (GetSeparatorSize().cy - GetSeparatorDrawHeight()) / 2, drawInfo.Bounds.Width - (float)Resources.MenuItemGlyphWidth, GetSeparatorDrawHeight()));
		}

		int GetSeparatorDrawHeight() {
			return 1;
		}

		Color_ GetItemForegroundColor(DrawItemState itemState) {
			if (itemState.HasFlag(DrawItemState.Disabled)) {
				return Resources.MenuItemDisabledColor;
			}
			else {
				return Resources.MenuItemForeground;
			}
		}

		/// <summary>
		/// Disabled is checked before Hovered, so a hovered disabled item keeps the normal
		/// background color.
		/// </summary>
		Color_ GetItemStateColor(DrawItemState itemState) {
			if (itemState.HasFlag(DrawItemState.Disabled)) {
				return Resources.MenuItemColor;
			}
			else if (itemState.HasFlag(DrawItemState.Hovered)) {
				return Resources.MenuItemHoverColor;
			}
			else {
				return Resources.MenuItemColor;
			}
		}

		/// <summary>
		/// Removes every '&amp;', so "&amp;Save" becomes "Save" and a "&amp;&amp;" pair disappears
		/// completely.
		/// </summary>
		string ConverMenuItemText(string menuItemText) {
			return menuItemText.Replace("&", "");
		}
	}
}
