/*
 * Page-number text element: instead of fixed text it stores a format string, and each Draw call
 * rebuilds the text from the current and last page numbers before the inherited text drawing runs.
 * The nested dl helper creates instances from a shared object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;
using CyveviaFormattingUnit;

namespace AlreVia
{
    [TUnitName("AlreVia")]
    public partial class TPrnPageNoObj : TPrnTextObj
    {
        /// <summary>
        /// Starts the base with empty text and the totPageNo kind and fixes the remaining base
        /// options. The real text is only filled in later by Draw.
        /// </summary>
        public TPrnPageNoObj(AlreVia.TCyveviaReport aCyveviaReport,
                          string aFormat,
                          [Extended] double aXPos,
                          string aFont,
                          ReportTypesUnit.TTabAlignment aTabAlignment,
                          CyveviaFrameUnit.TCyveviaFrame aFrame)
            : base(aCyveviaReport, "", aXPos, aFont, aTabAlignment, true, -1.0, aFrame, false,
            TTextObjType.totPageNo, "")
        {
            FFormat = aFormat;
        }

        public override void Draw(Borland.Vcl.TCanvas aCanvas, ushort aPage, ushort aMaxPage,
            int ExtAndAscent, int Descent, int MaxTopFrameHeight,
            int MaxBottomFrameHeight)
        {
            // FText is rebuilt on every call, before base.Draw, so each page gets its own text
            // from aPage, aMaxPage and FFormat rather than reusing the text from the previous
            // call.
            FText = TCyveviaFormatting.GetPageString(aPage, aMaxPage, FFormat);
            base.Draw(aCanvas, aPage, aMaxPage, ExtAndAscent, Descent, MaxTopFrameHeight, MaxBottomFrameHeight);
        }

        #region Nested type: dl

        [ComVisible(false), CLSCompliant(false)]
        public partial class dl : TPrnTextObj.ck
        {
            public dl()
            {
                FInstanceTypeHandle = typeof(TPrnPageNoObj).TypeHandle;
                // The parent ck.rh mirrors TPrnPageNoObj deriving from TPrnTextObj.
                FClassParent = ck.rh;
            }
            static dl()
            {
                // si is set before the TPrnPageNoObj class constructor is forced.
                si = new dl();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrnPageNoObj).TypeHandle);
            }
            /// <summary>
            /// Takes the format string instead of text and forwards everything to the TPrnPageNoObj
            /// constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(AlreVia.TCyveviaReport aCyveviaReport,
                  string aFormat,
                  [Extended] double aXPos,
                  string aFont,
                  ReportTypesUnit.TTabAlignment aTabAlignment,
                  CyveviaFrameUnit.TCyveviaFrame aFrame)
            {
                return new TPrnPageNoObj(aCyveviaReport, aFormat, aXPos, aFont, aTabAlignment, aFrame);
            }
        }
        #endregion
    }
}
