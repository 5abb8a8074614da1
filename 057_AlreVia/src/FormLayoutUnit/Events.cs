/*
 * Declares the callback signatures the form layout handler uses, and a class reference for
 * TFormLayoutHandler. The render hooks come in pre and post pairs that receive the canvas and Dpi.
 * The margin, orientation and field-layer-data hooks receive a Default and return a value. The
 * class reference points at TFormLayoutHandler through the type handle its constructor stores.
 */
using CyveviaAddressInterfaceUnit;
using DataProviderInterfaceUnit;
using FormatListUnit;
using Borland.Vcl;
using PageLayerUnit;
using PageLayoutUnit;
using ReportTypesUnit;

namespace FormLayoutUnit
{
    // The handlers the program hands the form layout handler (one each; its Do... methods call them).

    public delegate void TPreRenderPageLayoutEvent(TPageLayout PageLayout, TCanvas Canvas, int Dpi);

    public delegate void TPostRenderPageLayoutEvent(TPageLayout PageLayout, TCanvas Canvas, int Dpi);

    public delegate void TPreRenderLayerEvent(TPageLayer PageLayer, TCanvas Canvas, int Dpi);

    public delegate void TPostRenderLayerEvent(TPageLayer PageLayer, TCanvas Canvas, int Dpi);

    public delegate bool TIsLayerRendableEvent(TPageLayer PageLayer);

    public delegate void TPostLoadFormEvent(TFormLayout FormLayout);

    /// <summary>
    /// Receives the margins as Default and returns the margins to use, so a handler can hand
    /// Default back unchanged.
    /// </summary>
    public delegate TPageMarginsMM TGetPageMarginsEvent(TPageLayout PageLayout, TPageMarginsMM Default);

    public delegate TPrinterOrientation TGetPageOrientationEvent(TPageLayout PageLayout, TPrinterOrientation Default);

    /// <summary>
    /// Field arrives typed as object, so the handler must cast it to the field type it expects.
    /// </summary>
    public delegate void TDrawLayerFieldEvent(object Field, TPageLayer PageLayer, TCanvas Canvas, int Dpi, string Text, int AddToTop);

    public delegate string TGetFieldLayerDataEvent(string Form, int Page, string Data, string Default);

    /// <summary>
    /// Returns the text for FunctionName at the address, given the Format and DataProvider.
    /// </summary>
    public delegate string TGetExtFuncDataEvent(string FunctionName, ICyveviaAddress CyveviaAddress, TFormatString Format, IDataProvider DataProvider);

    /// <summary>The class reference of TFormLayoutHandler.</summary>
    public class TFormLayoutHandlerClass : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        /// <summary>
        /// One shared instance, so callers need not build a new class reference.
        /// </summary>
        public static readonly TFormLayoutHandlerClass Instance = new TFormLayoutHandlerClass();

        public TFormLayoutHandlerClass()
        {
            // The stored type handle ties this class reference to TFormLayoutHandler.
            FInstanceTypeHandle = typeof(TFormLayoutHandler).TypeHandle;
        }
    }
}
