using System;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;

namespace ScaleUtilsUnit
{
    /// <summary>
    /// Keeps a rich edit's text while its frame is scaled (a scaled rich edit loses its formatting,
    /// so the text is saved before and loaded after). The word-processor view's assembly holds a
    /// class of this unit's other routines (the monitors' scaling) under the same name.
    /// </summary>
    [TUnitName("ScaleUtilsUnit")]
    public class TScaleUtils
    {
        /// <summary>The class reference of TScaleUtils.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class hi : __na21253d601aa31a4612b438b
        {
            public static readonly hi bqw = new hi();

            public hi()
            {
                FInstanceTypeHandle = typeof(TScaleUtils).TypeHandle;
            }
        }

        /// <summary>The rich edit's text in a new stream (LoadTempRtfAndFreeStream takes it back and frees it).</summary>
        public static TStream SaveTempRtf(hi Self, TRichEdit aRichEdit)
        {
            TMemoryStream Result = new TMemoryStream();
            byte[] Text = Encoding.UTF8.GetBytes(aRichEdit.Text);
            Result.WriteBuffer(Text, Text.Length);
            Result.Position = 0;
            return Result;
        }

        public static void LoadTempRtfAndFreeStream(hi Self, TRichEdit aRichEdit, TStream aStream)
        {
            try
            {
                aStream.Position = 0;
                aRichEdit.Lines.LoadFromStream(aStream, Encoding.UTF8);
            }
            finally
            {
                aStream.Free();
            }
        }
    }
}
