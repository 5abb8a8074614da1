using System.Drawing;
using System;
using Cyvevia.Engines.ReportCompiler.AjReport;
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	
	/// <summary>
	/// A picture drawn at a fixed page position in centimeters; it takes no layout height and never
	/// splits.
	/// </summary>
	public class AjImage:AjPrintObjectInterface
	{
		/// <summary> Get the image InputStream.</summary>
		/// <returns>The image InputStream.
		/// </returns>
		/// <throws>  Exception if fails to get the image InputStream. </throws>
		virtual public System.IO.Stream ImageAsStream
		{
			get
			{
                // With a ZIP entry name the URL points at the ZIP file; otherwise the URL itself
                // is opened as the image source.
                if (imageUrl != null)
                {
                    if (inZipFile != null && !inZipFile.Equals(""))
                    {
                        // The entry is copied into memory so the returned stream stays readable
                        // after the ZIP file is disposed.
                        using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(new System.IO.FileInfo(imageUrl.LocalPath).ToString()))
                        {
                            System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                            zipFile[inZipFile].Extract(outStream);
                            // Rewinds to the start, since extraction leaves the position at the
                            // end.
                            outStream.Position = 0;
                            return outStream;
                        }
                    }
                    else
                    {
                        // The caller owns the response stream and must dispose it.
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
		/// <summary> Get name of file in ZIP file.</summary>
		/// <returns>The name of file in ZIP file or null if image is not in ZIP file.
		/// </returns>
		virtual public System.String InZipFile
		{
			get
			{
				return inZipFile;
			}
			
		}
		/// <summary> Get the image X position in centimeters</summary>
		/// <returns>The image X position in centimeters.
		/// </returns>
		virtual public double XCm
		{
			get
			{
				return xCm;
			}
			
		}
		/// <summary> Get the image Y position in centimeters</summary>
		/// <returns>The image Y position in centimeters.
		/// </returns>
		virtual public double YCm
		{
			get
			{
				return yCm;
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
				System.String lcInputFile = null;
                // The type is decided by the extension alone, from the entry name when the image
                // is in a ZIP, else from the URL; the check ignores case.
                if (inZipFile != null && !inZipFile.Equals(""))
                {
                    lcInputFile = inZipFile.ToLower();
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
                // Any name not ending in .png, .jpg or .jpeg throws, including when both sources
                // are null.
                throw new System.Exception(Translator.getString("exception_unsuported_file_type"));
			}
			
		}
		/// <summary> Get the image</summary>
		/// <returns>The image.
		/// </returns>
		virtual public System.Drawing.Image Image
		{
			get
			{
				return image;
			}
			
		}
		internal System.Uri imageUrl;
		internal System.String inZipFile;
		internal System.Drawing.Image image;
		internal double xCm;
		internal double yCm;
		
		public const int IMAGE_FILE_TYPE_PNG = 0;
		public const int IMAGE_FILE_TYPE_JPG = 1;
		
		/// <summary> Creates an image.
		/// 
		/// </summary>
		/// <param name="imageUrl">The URL for the image file.
		/// The image file type must be PNG or JPEG.
		/// </param>
		/// <param name="xCm">The image horizontal position (measured in centimeters from the left of the page).
		/// </param>
		/// <param name="yCm">The image vertical position (measured in centimeters from the top of the page).
		/// </param>
		/// <throws>  Exception if any error happens. </throws>
		public AjImage(System.Uri imageUrl, int xCm, int yCm)
		{
			this.imageUrl = imageUrl;
			// The image is loaded at once from the local path, so a missing or unreadable file
			// throws here.
			this.image = System.Drawing.Image.FromFile(imageUrl.LocalPath);
			this.xCm = xCm;
			this.yCm = yCm;
		}
		
		/// <summary> Creates an image.
		/// 
		/// </summary>
		/// <param name="imageFile">The File object for the image file.
		/// The image file type must be PNG or JPEG.
		/// </param>
		/// <param name="xCm">The image horizontal position (measured in centimeters from the left of the page).
		/// </param>
		/// <param name="yCm">The image vertical position (measured in centimeters from the top of the page).
		/// </param>
		/// <throws>  Exception if any error happens. </throws>
		public AjImage(System.IO.FileInfo imageFile, int xCm, int yCm):this(new System.Uri(imageFile.FullName), xCm, yCm)
		{
			
		}
		
		/// <summary> Creates an image.
        /// </summary>
        /// <param name="zipUrl">The URL for the ZIP file that can be passed to the ZipFile constructor.
        /// The image file type must be PNG or JPEG.
        /// </param>
        /// <param name="inZipFile">The name of the file inside the ZIP file
        /// </param>
        /// <param name="xCm">The image horizontal position (measured in centimeters from the left of the page).
        /// </param>
        /// <param name="yCm">The image vertical position (measured in centimeters from the top of the page).
        /// </param>
		public AjImage(System.Uri zipUrl, System.String inZipFile, int xCm, int yCm)
		{
			try
            {
                // Forward slashes become backslashes before lookup, and the stored entry name is
                // the converted one.
                inZipFile = inZipFile.Replace("/", "\\");
				this.imageUrl = zipUrl;
				this.inZipFile = inZipFile;

                // Opened by local path here, as in ImageAsStream.
                using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(zipUrl.LocalPath))
                {
                    System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                    {
                        zipFile[inZipFile].Extract(outStream);
                        outStream.Position = 0;
                        // The image is created while the memory stream is still open.
                        this.image = System.Drawing.Image.FromStream(outStream);
                    }
                }
                this.xCm = xCm;
				this.yCm = yCm;
			}
			catch (System.Exception)
			{
				// Any failure leaves image null and swallows the error; if it fails before the
				// end, the positions stay 0.
				image = null;
			}
		}
		
		/// <summary> Get the image height in dpi.</summary>
		/// <param name="g">The graphics context
		/// </param>
		/// <param name="leftCm">The left position of the object (measured in centimeters from 
		/// the left of the report, ignoring page margins).
		/// </param>
		/// <param name="widthCm">The width to use when breaking the object in lines (measured in 
		/// centimeters, ignoring page margins).
		/// </param>
		/// <param name="page">The page number (0, 1, 2, ...).
		/// </param>
		/// <param name="noOfPages">The number of pages.
		/// </param>
		/// <returns> The image height (measured in dpi).
		/// </returns>
		public virtual double getHeightDpi(System.Drawing.Graphics g, double leftCm, double widthCm, int page, int noOfPages)
		{
			// Always 0, so the image takes no vertical space in the layout and draws over other
			// content.
			return (0);
		}
		
		/// <summary> Can this object be split vertically?
		/// </summary>
		/// <param name="heightDpi">Max height of the spliced object (measured in dpi)
		/// </param>
		/// <returns> true, if this object can be split vertically. Otherwise, false.
		/// </returns>
		public virtual bool canSplitVert(double heightDpi)
		{
			return false;
		}
		
		/// <summary> Get the keep with next flag</summary>
		/// <returns>true If next object must be kept in the same page, false otherwise.
		/// </returns>
		public virtual bool getKeepWithNext()
		{
			return false;
		}
		
		/// <summary> Print the image to the report
		/// 
		/// </summary>
		/// <param name="g">The graphics context.
		/// </param>
		/// <param name="leftCm">The left position of the object (measured in centimeters from 
		/// the left of the report, ignoring page margins).
		/// </param>
		/// <param name="topDpi">The top of the object (measured in centimeters from the top of 
		/// the report, ignoring page margins).
		/// </param>
		/// <param name="widthCm">The width to use when breaking the object in lines (measured in 
		/// centimeters, ignoring page margins).
		/// </param>
		/// <param name="page">The page number (0, 1, 2, ...).
		/// </param>
		/// <param name="noOfPages">The number of pages.
		/// </param>
		/// <returns> -1 if printing was complete, positive number otherwise indicating the
		/// remaining height (measured in dpi).
		/// </returns>
		/// <throws>  Exception if any error happens. </throws>
		public virtual double printToReport(System.Drawing.Graphics g, double leftCm, double topDpi, double widthCm, int page, int noOfPages)
		{
			// Draws at the stored position and ignores the given left, top and width; a null image
			// would throw here.
			g.DrawImage(image, (int) System.Math.Round(AjPaperSize.getDpiFromCm(xCm)), (int) System.Math.Round(AjPaperSize.getDpiFromCm(yCm)));
			return (0);
		}
		
		/// <summary> Spliced out an object from a larger object (vertical split)
		/// 
		/// </summary>
		/// <param name="heightDpi">Max height of the spliced object (measured in dpi)
		/// </param>
		/// <returns> null
		/// </returns>
		public virtual AjPrintObjectInterface splitVert(double heightDpi)
		{
			return null;
		}
	}
}
