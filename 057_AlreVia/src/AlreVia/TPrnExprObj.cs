/*
 * Printable element whose content comes from an expression evaluator rather than from a data
 * address. It stores position, font, alignment, format, text width and frame; it answers font and
 * frame queries from those fields and, on Play, hands them all to the report's ExprPrint. It owns
 * the evaluator and the frame and frees both on the first Dispose; the nested dj helper creates
 * instances from a shared object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace AlreVia
{
    [TUnitName("AlreVia")]
    public partial class TPrnExprObj : TPrnObj, IDisposable
    {
        /// <summary>
        /// The second base argument is fixed at false. From here on, aExpr and aFrame belong to
        /// this object, which frees them in Dispose.
        /// </summary>
        public TPrnExprObj(TCyveviaReport aCyveviaReport,
                            CyveviaReportExprEvalUnit.TCyveviaReportExprEval aExpr,
                            [Extended] double aXPos,
                            string aFont,
                            ReportTypesUnit.TTabAlignment aTabAlignment,
                            FormatListUnit.TFormatFieldData aFormatData,
                            [Extended] double aTextWidth,
                            CyveviaFrameUnit.TCyveviaFrame aFrame)
            : base(aCyveviaReport, false)
        {
            FExpr = aExpr;
            FXPos = aXPos;
            FFont = aFont;
            FTabAlignment = aTabAlignment;
            FFormatData = aFormatData;
            FTextWidth = aTextWidth;
            FFrame = aFrame;
        }

        #region IDisposable Members

        public virtual void Dispose()
        {
            // The Disposed_ flag makes any repeated Dispose call do nothing, so FExpr and FFrame
            // are freed at most once.
            if (!Disposed_)
            {
                FExpr.Free();
                FFrame.Free();

                Disposed_ = true;
            }
        }

        #endregion

        public override void Play(TCyveviaReport Page)
        {
            // Prints through the CyveviaReport member kept by the base. Unlike the field classes,
            // this passes FTextWidth and the general FFormatData without a cast.
            CyveviaReport.ExprPrint(FExpr, FXPos, FFont, FTabAlignment, FFormatData, FTextWidth, FFrame);
        }

        public override bool Empty()
        {
            // An expression object never reports itself as empty, whatever the expression would
            // yield.
            bool Result = false;

            return Result;
        }

        public override bool GetFont(ref string aFontId)
        {
            // Always reports that a font is present and returns FFont through aFontId, even when
            // FFont is an empty string.
            bool Result = true;

            aFontId = FFont;

            return Result;
        }
        
        public override CyveviaFrameUnit.TCyveviaFrame GetFrame()
        {
            // Returns the frame this object owns and frees in Dispose, so callers must not use it
            // after disposal.
            CyveviaFrameUnit.TCyveviaFrame result = FFrame;

            return result;
        }

        #region Nested type: dj

        [ComVisible(false), CLSCompliant(false)]
        public partial class dj : TPrnObj.cb
        {
            public dj()
            {
                FInstanceTypeHandle = typeof(TPrnExprObj).TypeHandle;
                // The parent cb.qy mirrors TPrnExprObj deriving from TPrnObj.
                FClassParent = cb.qy;
            }
            static dj()
            {
                // sg is filled before the TPrnExprObj class constructor is forced.
                sg = new dj();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrnExprObj).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307(TCyveviaReport aCyveviaReport,
                                CyveviaReportExprEvalUnit.TCyveviaReportExprEval aExpr,
                                [Extended] double aXPos,
                                string aFont,
                                ReportTypesUnit.TTabAlignment aTabAlignment,
                                FormatListUnit.TFormatFieldData aFormatData,
                                [Extended] double aTextWidth,
                                CyveviaFrameUnit.TCyveviaFrame aFrame)
            {
                return new TPrnExprObj(aCyveviaReport, aExpr, aXPos, aFont, aTabAlignment, aFormatData, aTextWidth, aFrame);
            }
        }
        #endregion
    }
}
