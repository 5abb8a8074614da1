using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Documents;
using ScaleUtilsUnit;
using TXTextControl;
using WordProcessorModelUnit;
using WordProcessorViewOptionsUnit;
using WPViewUnit;

namespace WpTextControlView
{
    public class WpHiddenWindow: IWpHiddenView
    {
        private readonly TWordProcessorModel _wpModel;
        private readonly TWordProcessorViewOptions _wpOptions;
        private WpWatermark _wpWatermark;

        public WpHiddenWindow(TWordProcessorModel wpModel, TWordProcessorViewOptions wordProcessorViewOptions)
        {
            _wpModel = wpModel;
            _wpOptions = wordProcessorViewOptions;
        }

        public void Close()
        {
        }

        /// <summary>
        /// Returns one temp file path per page, in page order; the files are left for the caller to
        /// delete. A direct export is tried first, and the bitmap route runs only if it fails.
        /// </summary>
        public List<string> GetWpPagesAsEmf()
        {           
            var emfList = new List<string>();

            // The watermark is rebuilt on every call from the model's text and the draft flag, and
            // both export paths stamp it on each page.
            _wpWatermark = new WpWatermark(_wpModel.Watermark.Text, _wpOptions.IsDraft);

            if (!this.GetEmfDirect(emfList))
            {
                this.GetEmfFromBmp(emfList);
            }
            return emfList;
        }


        private bool GetEmfDirect(List<string> emfList)
        {
            try
            {
                using (var tempTextControl = new ServerTextControl())
                {
                    tempTextControl.Create();
                    tempTextControl.Load(_wpModel.RTFFileName, StreamType.RichTextFormat);

                    foreach (Page page in tempTextControl.GetPages())
                    {
                        _wpWatermark.AddWatermarkToPage(tempTextControl, page);

                        var pageImage = page.GetImage(Page.PageContent.TextAndBackgroundGraphics);

                        var fileName = CyveviaSystemUtils.TFileUtils.GetTempFileName();

                        SaveMetafile(pageImage, fileName);

                        pageImage.Dispose();

                        emfList.Add(fileName);
                    }
                }
                return true;
            }
            catch
            {
                // Any failure deletes the pages already written and empties the list. This way the
                // fallback never mixes its files with partial direct output. Errors during
                // deletion are ignored.
                foreach (var file in emfList)
                {
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch
                    {
                        // ignored
                    }
                }
                emfList.Clear();
                return false;
            }
        }

        private void GetEmfFromBmp(List<string> emfList)
        {
            var zoom = GetZoom();
            
            using (var tempTextControl = new ServerTextControl())
            {
                tempTextControl.Create();
                tempTextControl.Load(_wpModel.RTFFileName, StreamType.RichTextFormat);
               
                foreach (Page page in tempTextControl.GetPages())
                {
                    _wpWatermark.AddWatermarkToPage(tempTextControl, page);

                    Bitmap pageImage = page.GetImage(zoom, Page.PageContent.TextAndBackgroundGraphics);

                    var fileName = CyveviaSystemUtils.TFileUtils.GetTempFileName();

                    this.CreateMetafile(fileName, pageImage);

                    emfList.Add(fileName);
                }
            }
        }

        private const int Draft = 300;
        private const int Released = 200;

        [DllImport("gdi32")]
        public static extern int GetEnhMetaFileBits(int hemf, int cbBuffer, byte[] lpbBuffer);

        [DllImport("gdi32")]
        private static extern bool DeleteEnhMetaFile(int hemf);

        [Flags]
        private enum EmfToWmfBitsFlags
        {
            EmfToWmfBitsFlagsDefault = 0x00000000,
            EmfToWmfBitsFlagsEmbedEmf = 0x00000001,
            EmfToWmfBitsFlagsIncludePlaceable = 0x00000002,
            EmfToWmfBitsFlagsNoXORClip = 0x00000004
        }

        /// <summary>
        /// Draft (300) is the default, used when the DPI query fails or returns an unlisted value.
        /// 96 and 120 give 300, while 144, 168 and 192 give Released (200).
        /// </summary>
        private int GetZoom()
        {
            var zoom = Draft;
            
            var monitor = TScaleUtils.MonitorFromPoint(new Borland.Vcl.TPoint(), 1u);

            const uint LongOne = 96;
            uint dpiPerInchX = LongOne;
            uint dpiPerInchY = LongOne;

            // Only a zero result is taken as success; any other result keeps the default.
            if (TScaleUtils.GetDpiForMonitor(monitor, TMonitorDpiTypeEnum.MdtEffectiveDpi, ref dpiPerInchX, ref dpiPerInchY) == IntPtr.Zero)
            {
               switch (dpiPerInchX)
               {
                   case 96:
                       zoom = Draft;
                       break;
                   case 120: 
                       zoom = Draft;
                       break;
                   case 144: 
                       zoom = Released;
                       break;
                   case 168:
                       zoom = Released;
                       break;
                   case 192:
                       zoom = Released;
                       break;
               }               
            }

            return zoom;
        }

        private void CreateMetafile(string fileName, Bitmap bmp)
        {
            Metafile mf = null;

            using (var drawingGraphics = Graphics.FromImage(bmp))
            {
                // The metafile uses the bitmap's device context as its reference, and that handle
                // is released before anything is drawn into the metafile.
                IntPtr hdc = drawingGraphics.GetHdc();

                mf = new Metafile(hdc, EmfType.EmfOnly);

                drawingGraphics.ReleaseHdc(hdc);
            }

            using (var graphics = Graphics.FromImage(mf))
            {

                var point = new Rectangle(0, 0, 11908, 16840);
                graphics.DrawImage(bmp, point);
            }

            SaveMetafile(mf, fileName);

            mf.Dispose();
        }


        private static void SaveMetafile(Metafile mf, string filename)
        {
            // GetEnhMetaFileBits is called twice: first with a null buffer to get the size, then
            // to fill it. A result of zero or less throws.
            int hEmr = mf.GetHenhmetafile().ToInt32();

            //The size of the buffer could be calculated by a call to GetEnhMetaFileBits using a 
            //null for the pointer to the buffer.
            int bufferSize = GetEnhMetaFileBits(hEmr, 0, null);
            byte[] bitBuffer = new byte[bufferSize];
            
            int bitsCopied = GetEnhMetaFileBits(hEmr, bufferSize, bitBuffer);
            DeleteEnhMetaFile(hEmr);

            if (bitsCopied <= 0)
                throw new SystemException("SaveMetafile.GetEnhMetaFileBits");

            // Write the metafile
            var fs = new System.IO.FileStream(filename, System.IO.FileMode.Create);
            fs.Write(bitBuffer, 0, bufferSize);
            fs.Close();
            fs.Dispose();
        }
    }
}
