using System;
using System.Drawing;

using Graphics = System.Drawing.Graphics;
using Point = System.Drawing.Point;
using Font = System.Drawing.Font;
using Color = System.Drawing.Color;
using ICloneable = System.ICloneable;
using Math = System.Math;

namespace Cyvevia.Engines.ReportCompiler.AjReport {
	
	/// <summary>
	/// A run of text with its own copy of the font template, so styling one run does not change the
	/// paragraph or its siblings.
	/// </summary>
	public class AjText:ICloneable {
		
		internal AjParagraph parentParagraph;
		internal AjFontTemplate fontTemplate;
		internal string text;
		
		internal const int SUB_SUPER_REL_SIZE = 58;
		
		internal const int SUB_SUPER_OFFSET = 33;
		
		internal double widthCm;
		internal double widthDpi;
		private static StringFormat strFormat;
		
		public virtual string GenericFontFamily
		{
			get
			{
				return fontTemplate.GenericFontFamily;
			}
			set
			{
				fontTemplate.GenericFontFamily = value;
			}
		}
		
		public virtual string FontName
		{
			get
			{
				return fontTemplate.FontName;
			}
			set
			{
				fontTemplate.FontName = value;
			}
		}
		
		public virtual int FontSize
		{
			get
			{
				return fontTemplate.FontSize;
			}
			set
			{
				fontTemplate.FontSize = value;
			}
		}
		
		public virtual Color FontColor
		{
			get
			{
				return fontTemplate.FontColor;
			}
			set
			{
				fontTemplate.FontColor = value;
			}
		}
		
		public virtual Color BgColor
		{
			get
			{
				return fontTemplate.BgColor;
			}
			set
			{
				fontTemplate.BgColor = value;
			}
		}
		
		public virtual int FontUnderlined
		{
			set
			{
				fontTemplate.FontUnderlined = value;
			}
		}
		
		public virtual AjParagraph ParentParagraph
		{
			get
			{
				return this.parentParagraph;
			}
		}

		/*****
		* returns the font generated out of the values
		*/
		
		public virtual Font Font
		{
			get
			{
				string name = fontTemplate.FontName;
				int size = fontTemplate.FontSize;
				
				if (fontTemplate.SuperScript.StateOn)
				{
					// Integer division happens before the rounding, so the size is truncated. For
					// example, 11 * 58 / 100 = 6, not 6.38 rounded.
					size = (int) Math.Round((double) ((size * SUB_SUPER_REL_SIZE) / 100));
				}
				else if (fontTemplate.SubScript.StateOn)
				{
					size = (int) Math.Round((double) ((size * SUB_SUPER_REL_SIZE) / 100));
				}
				
				// The bit values match FontStyle: Bold = 1 and Italic = 2, so both give 3.
				// Underline and strikethrough are not applied to the Font.
				int style = 0;
				if (fontTemplate.Bold.StateOn)
				{
					style++;
				}
				if (fontTemplate.Italic.StateOn)
				{
					style = style + 2;
				}
				
				return new Font(name, size, (FontStyle) style);
			}
		}
		
		public virtual bool UseBgColor
		{
			get
			{
				return fontTemplate.UseBgColor;
			}
		}
		
		public virtual AjFontTemplate.FontState SubScript
		{
			get
			{
				return fontTemplate.SubScript;
			}
		}
		
		public virtual AjFontTemplate.FontState SuperScript
		{
			get
			{
				return fontTemplate.SuperScript;
			}
		}

		public virtual AjFontTemplate.FontState Underlined
		{
			get
			{
				return fontTemplate.Underlined;
			}
		}
		
		public virtual AjFontTemplate.FontState Strikethrough
		{
			get
			{
				return fontTemplate.Strikethrough;
			}
		}
		
		public virtual AjFontTemplate.FontState Bold
		{
			get
			{
				return fontTemplate.Bold;
			}
		}

		public virtual AjFontTemplate.FontState Italic
		{
			get
			{
				return fontTemplate.Italic;
			}
		}
		
		static AjText()
		{
			// The generic typographic format is cloned so the shared static instance is not
			// modified. Trailing spaces are counted, so a word split that keeps its trailing blank
			// measures wider.
			strFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
            strFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
		}
		
		public AjText(AjParagraph parent, string t)
		{
			this.parentParagraph = parent;
			this.fontTemplate = new AjFontTemplate(parent.FontTemplate);
			this.text = t;
		}

		public AjText(AjParagraph parent, string t, AjFontTemplate parentFontTemplate)
		{
			this.parentParagraph = parent;
			this.fontTemplate = new AjFontTemplate(parentFontTemplate);
			this.text = t;
		}
		
		public AjText(AjParagraph parent, string t, AjFontTemplate parentFontTemplate, AjFontTemplate linkedFontTemplate)
		{
			this.parentParagraph = parent;
			this.fontTemplate = new AjFontTemplate(parentFontTemplate, linkedFontTemplate);
			this.text = t;
		}
		
		public virtual System.Object Clone()
		{
			AjText t = new AjText(parentParagraph, text);
			t.fontTemplate = (AjFontTemplate) fontTemplate.Clone();
			return t;
		}
		
		/**
		*  The function overwrites the old values with the new ones.
		*/
		public virtual void setAttributes(bool on, int attributes)
		{
			fontTemplate.setAttributes(on, attributes);
		}
		
		/*****
		* returns the text of this variable
		* @return the text of this variable
		*/
		
		public virtual string getText()
		{
			return text;
		}
		
		/*****
		* Set/Overwrite the Text for this AcSubString
		* @param t the desired text
		*/
		
		public virtual void setText(string t)
		{
			this.text = t;
		}
		
		/*****
		* Appends another String to the old String of this AcWordString
		* @param the desired string to attach
		*/
		
		public virtual void appendText(string t)
		{
			this.text = this.text + t;
		}

		
		/*****
		* @param a comparison graphics device for string width comparisons.
		* @return returns the width of this AcSubString
		*/
		
		public virtual double getWidthCm(Graphics g)
		{
			return this.getWidthOnTextCm(g, this.getText());
		}
		
		
		public virtual double getWidthOnTextCm(Graphics g, string text)
		{
			// The 100000 layout width keeps the text on one line. The result is also cached in
			// widthDpi and widthCm for the parameterless getters.
			widthDpi = g.MeasureString(text, this.Font, 100000, strFormat).Width;
			widthCm = AjPaperSize.getCmFromDpi(widthDpi);
			return widthCm;
		}
		
		/*****
		* @param a comparison graphics device for string width comparisons.
		* @return returns the width of this AcSubString
		*/
		
		public virtual double getWidthDpi(Graphics g)
		{
			this.getWidthCm(g);
			return widthDpi;
		}
		
		/// <summary>
		/// This returns the width from the last measurement, or 0 if the text has never been
		/// measured.
		/// </summary>
		public virtual double getWidthCm()
		{
			return widthCm;
		}
		
		public virtual double getWidthDpi()
		{
			return widthDpi;
		}
		
		/*****
		* splits a given AcWordString object into two part the first to the next blank space the last with the rest
		* @param at the string to be splitted
		* @param the up to next whitespace slice of at
		* @param the rest of at
		* @return if split was sucessful
		*/
		
		public virtual bool splitInWord(AjText at, AjText firstText, AjText restText)
		{
			// An empty string gives false and leaves firstText and restText untouched.
			if (at.getText().Equals(""))
			{
				return false;
			}
			
			int f = at.getText().IndexOf(" ");
			if (f >= 0)
			{
				// The first part keeps the blank. "ab cd" splits into "ab " and "cd". Text with no
				// blank goes wholly to firstText and restText becomes "".
				firstText.setText(at.getText().Substring(0, (f + 1) - (0)));
				restText.setText(at.getText().Substring(f + 1));
			}
			else
			{
				firstText.setText(at.getText());
				restText.setText("");
			}
			return true;
		}
	}
}
