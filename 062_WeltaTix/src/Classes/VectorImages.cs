/*
 * Renders vector resources, each stored as a Viewbox in the application resources, into bitmaps
 * and adds them to a VCL TImageList. The public method turns the TColor background into a WPF
 * brush. The private method renders each key through GenerateImage into a BMP stream, loads the
 * stream into a TBitmap and adds it to the list.
 */
using System.Windows;
using System.Windows.Controls;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace WeltaTix.Classes
{
  public class VectorImages : IImageBuilderUnit.IImageBuilder
  {
    public void BuildImageList(String[] imageKeys, int width, int height, TColor bkColor, TImageList list)
    {
      list.Width = width;
      list.Height = height;
      // The masks take red from the low byte, green from the next byte and blue from the third.
      // For example, 0x336699 gives r 0x99, g 0x66 and b 0x33. Alpha is forced to opaque.
      int color = Graphics.ColorToRGB(bkColor);
      byte r = (byte)(color & 0xFF);
      byte g = (byte)((color & 0xFF00) >> 8);
      byte b = (byte)((color & 0xFF0000) >> 16);
      var col = System.Windows.Media.Color.FromArgb(0xFF, r, g, b);
      BuildImageList(imageKeys, width, height, bkColor, new System.Windows.Media.SolidColorBrush(col), list);
    }

    private void BuildImageList(String[] imageKeys, int width, int height, TColor bkColor, System.Windows.Media.Brush background, TImageList list)
    {
      list.Masked = false;
      for (int j = 0; j < imageKeys.Length; j++)
      {
        var buffer = GenerateImage(width, height, background, imageKeys[j]);
        // Nested finally blocks free the bitmap and the stream even if loading the bitmap or
        // adding it to the list throws.
        if (buffer != null) try
          {
            TBitmap bitMap = new TBitmap();
            try
            {
              bitMap.LoadFromStream(buffer);
              list.Add(bitMap, null);
            }
            finally { bitMap.Free(); }
          }
          finally { buffer.Free(); }
      }
    }

    private TMemoryStream GenerateImage(int x, int y, System.Windows.Media.Brush background, string key)
    {
      TMemoryStream stream = null;
      var canvas = new Canvas();
      canvas.Background = background;
      canvas.Width = x;
      canvas.Height = y;
      // A missing key or a resource that is not a Viewbox throws here, which ends the build of the
      // whole list.
      var viewBox = (Viewbox)System.Windows.Application.Current.FindResource(key);
      viewBox.Width = x;
      viewBox.Height = y;
      canvas.Children.Add(viewBox);
      try
      {
        // Measure and Arrange lay out the canvas, which is not part of any window, so that it has
        // a size when it is rendered.
        canvas.Measure(new Size(x, y));
        canvas.Arrange(new Rect(new Size(x, y)));
        // At 96 DPI the bitmap is exactly x by y pixels.
        var renderBitmap = new RenderTargetBitmap(x, y, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
        renderBitmap.Render(canvas);
        var bitmapEncoder = new BmpBitmapEncoder();
        bitmapEncoder.Frames.Add(BitmapFrame.Create(renderBitmap));
        stream = new TMemoryStream();
        bitmapEncoder.Save(stream);
        // The stream is rewound so that LoadFromStream reads it from the start.
        stream.Seek(0, TSeekOrigin.soBeginning);
      }
      finally
      {
        // Clearing the children takes the shared resource Viewbox off this canvas, so it can be
        // given a parent again on the next call.
        canvas.Children.Clear();
      }
      return stream;
    }
  }

}
