using System.Drawing;
using Cyvevia.Engines.ReportCompiler.AjReport;
using System;
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	/// <summary>
	/// A character-sized item in a line: a font symbol (bullet, square, diamond) or a picture
	/// (IMAGE_IMAGE) sized by goalWidthCM and goalHeightCM.
	/// </summary>
	public class AjImageChar : System.ICloneable
	{
		/// <summary> Get the generic family (ex. roman, monospace)</summary>
		public virtual System.String GenericFontFamily
		{
			get
			{
				return (fontTemplate.GenericFontFamily);
			}
			
		}
		/// <summary> Get the font name (ex. Times, Helvetica, Courier, Symbol)</summary>
		public virtual System.String FontName
		{
			get
			{
				return (fontTemplate.FontName);
			}
			
		}
		/// <summary> Get the font size(in points)</summary>
		public virtual int FontSize
		{
			get
			{
				return (fontTemplate.FontSize);
			}
			
		}
		/// <summary> Get the character representation</summary>
		public virtual char AsciiCharRepr
		{
			get
			{
				return (asciiCharRepr);
			}
			
		}
		/// <summary> Answers if image is in zip file. </summary>
		public virtual bool InZipFile
		{
			get
			{
                return inZipFile;
			}
		}
        /// <summary> Get name of image file. </summary>
        public virtual String ImagePath
        {
            get
            {
                return imagePath;
            }
        }
		/// <summary> Get the image stream</summary>
		/// <throws>  Exception if fails to get the image InputStream. </throws>
        public virtual System.IO.Stream ImageAsStream
        {
            get
            {
                // A resource owner takes precedence over the URL and ZIP sources.
                if (resourceOwner != null)
                    return resourceOwner.getFileStream(imagePath);
                if (imageUrl != null)
                {
                    if (inZipFile)
                    {
                        using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(imageUrl.LocalPath))
                        {
                            System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                            zipFile[imagePath].Extract(outStream);
                            // Rewinds the copied entry so readers start at byte 0 after the ZIP is
                            // disposed.
                            outStream.Position = 0;
                            return outStream;
                        }
                    }
                    else
                    {
                        System.Net.WebRequest request = System.Net.WebRequest.Create(imageUrl);
                        System.Net.WebResponse response = request.GetResponse();
                        return response.GetResponseStream();
                    }
                }
                else
                {
                    return null;
                }
            }
        }

		/// <summary> Get the type of the image file</summary>
		/// <returns>One of IMAGE_FILE_TYPE_xxx.
		/// </returns>
		/// <throws>  Exception if file format is unsupported. </throws>
		virtual public int ImageFileType
		{
			get
			{
				String lcInputFile = null;
                // With a resource owner or ZIP the extension comes from imagePath, otherwise from
                // the URL.
                if (resourceOwner != null || inZipFile)
                {
                    lcInputFile = imagePath.ToLower();
                }
                else if (imageUrl != null)
                {
                    lcInputFile = imageUrl.ToString().ToLower();
                }
                if (lcInputFile != null)
                {
                    if (lcInputFile.EndsWith(".png"))
                    {
                        return IMAGE_FILE_TYPE_PNG;
                    }
                    if (lcInputFile.EndsWith(".jpg") || lcInputFile.EndsWith(".jpeg"))
                    {
                        return IMAGE_FILE_TYPE_JPG;
                    }
                }
                throw new System.Exception(Translator.getString("exception_unsuported_file_type"));
			}
			
		}
		/// <summary> Get the image type</summary>
		/// <returns>One of BULET_IMAGE, SQUARE_IMAGE, DIAMOND_IMAGE or IMAGE_IMAGE.
		/// </returns>
		public virtual int ImageType
		{
			get
			{
				return imageType;
			}
			
		}
		/// <summary> Get the image</summary>
		/// <returns>The image.
		/// </returns>
		public virtual System.Drawing.Image Image
		{
			get
			{
				return image;
			}
			
		}
		/// <summary> Get the image width (measured in dpi)</summary>
		public virtual double WidthDpi
		{
			get
			{
				return widthDpi;
			}
			
		}

        private Font Font
        {
            get
            {
                // Empty only for IMAGE_IMAGE; symbols use unicodeFontName, not the template font
                // name.
                if (!fontTemplate.FontName.Equals(""))
                {
                    return new Font(unicodeFontName, fontTemplate.FontSize, FontStyle.Regular);
                }
                else
                {
                    return null;
                }
            }
        }
		private const double HEIGHT_RATIO = 3.0;
		private const System.String DEFAULT_FONT_NAME = "Serif";
        internal string imagePath = "";
		
		public double goalWidthCM = 0;
		public double goalHeightCM = 0;
		
		/// <summary>
		/// Fixed descent in dpi for pictures, whatever their size.
		/// </summary>
		private static double DescentFactor = 5.5;
		private static bool symbolExists = false;
		private static bool wingdingsExists = false;
		
		/// <summary>
		/// Looks for the Symbol and Wingdings families once per process; if either is missing, its
		/// symbols fall back to a serif font.
		/// </summary>
		static AjImageChar()
		{
			FontFamily[] fonts = FontFamily.Families;
			for (int i = 0; i < fonts.Length; i++)
			{
				if (fonts[i].Name.Equals("Symbol"))
				{
					symbolExists = true;
				}
				if (fonts[i].Name.Equals("Wingdings"))
				{
					wingdingsExists = true;
				}
			}
		}
		
		
		/// <summary> Various constants</summary>
		public const int BULET_IMAGE = 0;
		public const int SQUARE_IMAGE = 1;
		public const int DIAMOND_IMAGE = 2;
		public const int IMAGE_IMAGE = 3;
		public const int IMAGE_FILE_TYPE_PNG = 0;
		public const int IMAGE_FILE_TYPE_JPG = 1;
		internal AjFontTemplate fontTemplate;
		internal int imageType;
		internal char asciiCharRepr;
		internal char unicodeRepr;
		internal System.String unicodeFontName;
		internal System.Uri imageUrl;
		internal bool inZipFile;
        internal ResourceOwnerInterface resourceOwner;
		internal System.Drawing.Image image;
		internal double widthCm_Renamed_Field;
		internal double widthDpi;
		
		/// <summary> Creates an image character.
		/// 
		/// </summary>
        /// <param name="imageType">One of BULET_IMAGE, SQUARE_IMAGE, DIAMOND_IMAGE or IMAGE_IMAGE
		/// </param>
		/// <param name="heightPt">The font size for BULLET, SQUARE or DIAMOND images.  Use 0 for 
		/// IMAGE_IMAGE type.
		/// </param>
		public AjImageChar(int imageType, int heightPt)
		{
			// The font template is built for every type, so font properties never throw, even for
			// pictures.
			fontTemplate = new AjFontTemplate(null);
			this.imageType = imageType;
			fontTemplate.FontSize = heightPt;
			
			image = null;

			switch (imageType)
			{
				
				case BULET_IMAGE:  fontTemplate.GenericFontFamily = "roman";
					fontTemplate.FontName = "Symbol";
					// asciiCharRepr is kept for callers; widthCm measures unicodeRepr.
					asciiCharRepr = (char) 183;
					unicodeRepr = (char) 8226;
					unicodeFontName = "Symbol.ttf";
					break;
				
				case SQUARE_IMAGE:  fontTemplate.GenericFontFamily = "";
					fontTemplate.FontName = "Wingdings";
					asciiCharRepr = (char) 167;
					unicodeRepr = (char) 9642;
					unicodeFontName = "Wingdings.ttf";
					break;
				
				case DIAMOND_IMAGE:  fontTemplate.GenericFontFamily = "roman";
					fontTemplate.FontName = "Symbol";
					asciiCharRepr = (char) 168;
					unicodeRepr = (char) 9830;
 					unicodeFontName = "Symbol.ttf";
					break;
				
				case IMAGE_IMAGE:  fontTemplate.GenericFontFamily = "";
					fontTemplate.FontName = "";
					// Pictures have no character codes; their size comes from goalWidthCM and
					// goalHeightCM instead.
					asciiCharRepr = (char) 0;
					unicodeRepr = (char) 0;
 					unicodeFontName = "";
					break;
			}
		}
		
		/// <summary> Creates an image.
		/// 
		/// </summary>
		/// <param name="imageFile">The image file.  The image file type must be PNG or JPEG
		/// </param>
		public AjImageChar(System.IO.FileInfo imageFile):this(new Uri(imageFile.FullName))
		{
		}
		
		/// <summary> Creates an image.
		/// 
		/// </summary>
		/// <param name="imageUrl">The URL for the image file.
		/// The image file type must be PNG or JPEG.
		/// </param>
		public AjImageChar(System.Uri imageUrl):this(3, 0)
		{
			// Always true after this(3, 0), since 3 is IMAGE_IMAGE.
			if (imageType == IMAGE_IMAGE)
			{
				this.imageUrl = imageUrl;
				this.image = System.Drawing.Image.FromFile(imageUrl.LocalPath);
			}
		}
		
		/// <summary> Creates an image from a ZIP file.
        /// 
        /// </summary>
        /// <param name="zipUrl">The url for the ZIP file that can be passed to ZipFile constructor.
        /// </param>
        /// <param name="imagePath">The image file name inside the ZIP file. The image file type must be PNG or JPEG.
        /// </param>		
		public AjImageChar(System.Uri zipUrl, System.String imagePath):this(3, 0)
		{
			if (imageType == IMAGE_IMAGE)
			{
                try
                {
                    // ZIP entry lookups here use forward slashes, so every backslash is converted
                    // before the lookup.
                    while (imagePath.IndexOf("\\") >= 0)
                    {
                        imagePath = imagePath.Replace("\\", "/");
                    }
                    imageUrl = zipUrl;
                    inZipFile = true;
                    this.imagePath = imagePath;
                    using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(zipUrl.LocalPath))
                    {
                        System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                        {
                            zipFile[imagePath].Extract(outStream);
                            outStream.Position = 0;
                            this.image = System.Drawing.Image.FromStream(outStream);
                        }
                    }
                }
                catch (System.Exception)
                {
                    // On failure image is null and the error is not raised; the path and URL stay
                    // set.
                    image = null;
                }
			}
		}
		
		
		/// <summary> Creates an image using the specified resource owner. 
		/// 
		/// </summary>
		/// <param name="imagePath">The full path for the image file.  The image file type must be PNG or JPEG.
		/// </param>
		/// <param name="resourceOwner">The strings, images and templates owner.
		/// </param>
		public AjImageChar(System.String imagePath, ResourceOwnerInterface resourceOwner):this(3, 0)
		{
			if (imageType == IMAGE_IMAGE)
			{
                try
                {
                    while (imagePath.IndexOf("\\") >= 0)
                    {
                        imagePath = imagePath.Replace("\\", "/");
                    }
                    this.imagePath = imagePath;
                    this.resourceOwner = resourceOwner;
                    System.IO.Stream inStream = resourceOwner.getFileStream(imagePath);
                    // The stream is rewound, so it must be seekable or this throws and image stays
                    // null.
                    inStream.Position = 0;
                    this.image = System.Drawing.Image.FromStream(inStream);
                }
                catch (System.Exception)
                {
                    image = null;
                }
			}
		}

        /// <summary> Get the character ascent. This is the distance of the text baseline above the top.</summary>
        /// <param name="g">The graphics context
        /// </param>
        /// <returns> The font ascent (measured in dpi)
        /// </returns>
        public virtual double getAscent(System.Drawing.Graphics g)
        {
            if (imageType == IMAGE_IMAGE)
            {
                // A picture rises its full goal height above the baseline, so for example 1 cm
                // gives its whole height in dpi.
                return AjPaperSize.getDpiFromCm(goalHeightCM);
            }
            else if (existsFont(fontTemplate.FontName))
            {
                return SupportClass.GetAscent(Font);
            }
            else
            {
                Font defaultFont = new Font(DEFAULT_FONT_NAME, fontTemplate.FontSize, FontStyle.Regular);
                return SupportClass.GetAscent(defaultFont);
            }
        }

        /// <summary> Get the character descent. This is the distance of the text baseline above the bottom.</summary>
        /// <param name="g">The graphics context
        /// </param>
        /// <returns> The font descent (measured in dpi)
        /// </returns>
        public virtual double getDescentLeading(System.Drawing.Graphics g)
        {
            if (imageType == IMAGE_IMAGE)
            {
                // Constant descent for pictures; symbol descent comes from the font.
                return DescentFactor;
            }
            Font font;
            if (existsFont(fontTemplate.FontName))
            {
                font = Font;
            }
            else
            {
                font = new Font(DEFAULT_FONT_NAME, fontTemplate.FontSize, FontStyle.Regular);
            }
            return SupportClass.GetDescent(font);
        }

		
		/// <summary> Make a copy (deep clone) of this image 
		/// 
		/// </summary>
		/// <returns> a copy (deep clone) of this image.
		/// </returns>
		public virtual System.Object Clone()
		{
			// The constructor resets the font and character data for the type; the image object is
			// shared, not duplicated.
			AjImageChar ai = new AjImageChar(imageType, fontTemplate.FontSize);
			ai.imageUrl = this.imageUrl;
			ai.resourceOwner = this.resourceOwner;
			ai.inZipFile = this.inZipFile;
			ai.image = this.image;
			ai.widthCm_Renamed_Field = this.widthCm_Renamed_Field;
			ai.widthDpi = this.widthDpi;
            ai.goalHeightCM = this.goalHeightCM;
            ai.goalWidthCM = this.goalWidthCM;
            ai.imagePath = this.ImagePath;
			return ai;
		}
		
		/// <summary>
		/// Only Symbol and Wingdings are tracked; any other name counts as missing.
		/// </summary>
		private bool existsFont(System.String fontName)
		{
			if (fontName.Equals("Symbol"))
			{
				return symbolExists;
			}
			else if (fontName.Equals("Wingdings"))
			{
				return wingdingsExists;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary> Draws the picture, or the symbol character, standing on the row's baseline.</summary>
		public virtual void drawInText(System.Drawing.Graphics g, double xDpi, double yDpi, double maxAscent)
		{
			float top = (float)(yDpi + maxAscent - getAscent(g));
			if (imageType == IMAGE_IMAGE)
			{
				if (Image != null)
					g.DrawImage(Image, (float)xDpi, top, (float)AjPaperSize.getDpiFromCm(goalWidthCM), (float)AjPaperSize.getDpiFromCm(goalHeightCM));
			}
			else
			{
				Font font = existsFont(fontTemplate.FontName) ? Font : new Font(DEFAULT_FONT_NAME, fontTemplate.FontSize, FontStyle.Regular);
				g.DrawString(unicodeRepr.ToString(), font, Brushes.Black, (float)xDpi, top);
			}
		}

		/// <summary> Get the image width (measured in centimeters) </summary>
		/// <param name="g">The graphics context
		/// </param>
		/// <returns> the image width (measured in centimeters)
		/// </returns>
		public virtual double widthCm(System.Drawing.Graphics g)
		{
			// Also sets widthDpi as a side effect, so WidthDpi is stale until this is called.
			if (imageType == IMAGE_IMAGE)
			{
                widthDpi = AjPaperSize.getDpiFromCm(goalWidthCM);
                return goalWidthCM;
			}
			if (existsFont(fontTemplate.FontName))
			{
				Font font = Font;
				System.Drawing.SizeF sd = g.MeasureString(unicodeRepr.ToString(), font);
				widthDpi = sd.Width;
			}
			else
			{
				// Without the symbol font the width is one third of the fallback ascent, rounded
				// up; an ascent of 40 dpi gives 14 dpi.
				widthDpi = System.Math.Ceiling(getAscent(g) / HEIGHT_RATIO);
			}
			widthCm_Renamed_Field = AjPaperSize.getCmFromDpi(widthDpi);
			return widthCm_Renamed_Field;
		}
	}
}
