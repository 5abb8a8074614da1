/*
 * Keeps an ordered registry of page-layer factories and file archives and forwards layer creation,
 * loading, saving and stream access to the first factory that accepts a layer or its class.
 * Factories are asked in registration order and the first one that answers wins. SetInputArchive
 * and SetOutputArchive push one archive into every factory, and the stream methods then reach that
 * archive by finding the factory for the layer's runtime class. The handler also holds one
 * optional callback per render or data hook; each Do… method calls that callback or falls back to
 * a default value. GetFont resolves font references against a shared default font list before
 * drawing.
 */
namespace FormLayoutUnit
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using global::Borland.Delphi;
    using global::Borland.Vcl;
    using global::DataProviderInterfaceUnit;
    using global::FileArchiveInterface;
    using global::FormatListUnit;
    using global::CyveviaAddressInterfaceUnit;
    using global::PageLayerFactoryInterface;
    using global::PageLayerUnit;
    using global::PageLayoutUnit;
    using global::ReportCommonUnit;
    using global::ReportGeneratorManagerUnit;
    using global::ReportTypesUnit;
    using TClass = global::Borland.Delphi.__na21253d601aa31a4612b438b;
    
    [TUnitName("FormLayoutUnit")]
    public partial class TFormLayoutHandler
    {
        /// <summary>
        /// Registered factories in registration order. The index returned by RegisterLayerFactory
        /// points into this list, and the lookups below return the earliest factory that matches.
        /// </summary>
        internal TInterfaceList FLayerFactoryList;
        
        /// <summary>
        /// Kept as a plain object. CreateLayer, LoadLayer and DrawText take their own manager
        /// argument rather than reading this field.
        /// </summary>
        internal object FReportGeneratorManager;
        
        /// <summary>
        /// Archives added through RegisterFileArchive. The returned index stays valid for
        /// get_FileArchive because nothing in this class removes entries.
        /// </summary>
        internal TInterfaceList FFileArchiveList;
        
        /// <summary>
        /// Boolean property flags, seeded by the constructor with cPropertyInactive set to true.
        /// ExcludingLayerProperties hands out this same instance.
        /// </summary>
        internal TBooleanPropertyList FExcludingLayerProperties;
        
        /// <summary>
        /// Fonts that GetFont searches by a font's DefaultFontRef. It is shared through
        /// DefaultFontList, so entries that callers add take effect on later lookups.
        /// </summary>
        internal TFontList FDefaultFontList;
        
        /// <summary>
        /// Each hook field holds at most one delegate. A null field means no subscriber, and the
        /// matching Do… method then skips the call or returns its fallback.
        /// </summary>
        internal TPreRenderPageLayoutEvent FOnPreRenderPageLayoutEvent;
        
        internal TPostRenderPageLayoutEvent FOnPostRenderPageLayoutEvent;
        
        internal TPreRenderLayerEvent FOnPreRenderLayerEvent;
        
        internal TPostRenderLayerEvent FOnPostRenderLayerEvent;
        
        internal TIsLayerRendableEvent FOnIsLayerRendableEvent;
        
        internal TPostLoadFormEvent FOnPostLoadFormEvent;
        
        internal TGetPageMarginsEvent FOnGetPageMarginsEvent;
        
        internal TGetPageOrientationEvent FOnGetPageOrientationEvent;
        
        internal TDrawLayerFieldEvent FOnDrawLayerFieldEvent;
        
        internal TGetFieldLayerDataEvent FOnGetFieldLayerDataEvent;
        
        internal TGetExtFuncDataEvent FOnGetExtFuncDataEvent;
        
        /// <summary>
        /// Starts as true. In this class the flag is only stored and exposed through
        /// UseNonRendableLayerForMargins.
        /// </summary>
        internal bool FUseNonRendableLayerForMargins;
        
        /// <summary>
        /// Starts as true. In this class the flag is only stored and exposed through
        /// AlwaysRenderLayerWithoutGroup.
        /// </summary>
        internal bool FAlwaysRenderLayerWithoutGroup;
        
        /// <summary>
        /// Builds empty factory and archive lists, seeds the exclusion flags and the default font
        /// list, sets both behaviour flags to true and leaves every hook unassigned.
        /// </summary>
        public TFormLayoutHandler(object ReportGeneratorManager)
        {
            this.FLayerFactoryList = new TInterfaceList();
            this.FReportGeneratorManager = ReportGeneratorManager;
            this.FFileArchiveList = new TInterfaceList();
            this.FExcludingLayerProperties = new TBooleanPropertyList();
            // Puts the inactive property into the exclusion list from the start. A fresh handler
            // therefore already holds one excluding property without any caller adding it.
            this.FExcludingLayerProperties.SetProperty(ReportTypesUnit.Units.ReportTypesUnit.cPropertyInactive, true);
            this.FDefaultFontList = new TFontList();
            this.FUseNonRendableLayerForMargins = true;
            this.FAlwaysRenderLayerWithoutGroup = true;
            // Clears every hook explicitly, so each Do… method takes its fallback path until a
            // handler is assigned.
            this.FOnPreRenderPageLayoutEvent = null;
            this.FOnPostRenderPageLayoutEvent = null;
            this.FOnPreRenderLayerEvent = null;
            this.FOnPostRenderLayerEvent = null;
            this.FOnIsLayerRendableEvent = null;
            this.FOnPostLoadFormEvent = null;
            this.FOnGetPageMarginsEvent = null;
            this.FOnGetPageOrientationEvent = null;
            this.FOnDrawLayerFieldEvent = null;
            this.FOnGetFieldLayerDataEvent = null;
            this.FOnGetExtFuncDataEvent = null;
        }
        
        /// <summary>
        /// Supplies the class reference that ExceptionHelper.CreateFmt uses for every error raised
        /// in this file. It is built from the type handle of System.Exception.
        /// </summary>
        private static TClass ExceptionClass()
        {
            return global::Borland.Delphi.Units.System.__nd4cd7ea24a2e75b168225417(typeof(global::System.Exception).TypeHandle);
        }
        
        /// <summary>
        /// Looks up a message by its identifier in the ReportGeneratorStrings unit. The identifiers
        /// used below carry a "ReportGeneratorStrings:" prefix followed by the message key.
        /// </summary>
        private static string LoadResourceString(string Ident)
        {
            return global::Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(global::ReportGeneratorStrings.Units.ReportGeneratorStrings), Ident);
        }
        
        /// <summary>
        /// Returns null instead of throwing when the index is out of range. For example, with two
        /// archives registered, I = 2 or I = -1 both give null.
        /// </summary>
        public IFileArchive get_FileArchive(int I)
        {
            IFileArchive Result;
            if (((I >= 0) 
                        && (I < this.FFileArchiveList.Count)))
            {
                // The as cast gives null if the stored item does not implement IFileArchive.
                Result = this.FFileArchiveList.get_Items(I) as IFileArchive;
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        
        [Browsable(false)]
        public int FileArchiveCount
        {
            get
            {
                int Result = this.FFileArchiveList.Count;
                return Result;
            }
        }
        
        /// <summary>
        /// Appends the archive and returns its index, which is Count - 1 after the add. With two
        /// archives already present, the result is 2. No duplicate check is made, so the same
        /// archive registered twice gets two indices.
        /// </summary>
        public int RegisterFileArchive(IFileArchive FileArchive)
        {
            int Result;
            this.FFileArchiveList.Add(FileArchive);
            Result = (this.FFileArchiveList.Count - 1);
            return Result;
        }
        
        /// <summary>
        /// Appends the factory and returns its zero-based position. Because lookups take the first
        /// match, a factory registered earlier wins over later ones for the same class.
        /// </summary>
        public int RegisterLayerFactory(IPageLayerFactory Factory)
        {
            int Result;
            this.FLayerFactoryList.Add(Factory);
            Result = (this.FLayerFactoryList.Count - 1);
            return Result;
        }
        
        /// <summary>
        /// Empties only the factory list; registered archives stay. Indices returned by earlier
        /// RegisterLayerFactory calls stop being valid, and GetLayerFactory returns null until
        /// factories are registered again.
        /// </summary>
        public void ClearLayerFactoryItems()
        {
            this.FLayerFactoryList.Clear();
        }
        
        /// <summary>
        /// Offers the class to each factory in registration order and returns the first non-null
        /// layer. It returns null when no factory creates one or when the list is empty.
        /// </summary>
        public TPageLayer CreateLayer(object ReportGeneratorManager, [In] [TAliasType(typeof(TClass))] TClass ClassType)
        {
            TPageLayer Result = null;
            int First;
            First = 0;
            int Last;
            // With an empty list Last is -1, so the guard below skips the loop and Result stays
            // null.
            Last = (this.FLayerFactoryList.Count - 1);
            int I = First;
            if ((Last >= I))
            {
                int Limit = (Last + 1);
                do
                {
                    Result = (this.FLayerFactoryList.get_Items(I) as IPageLayerFactory).CreateLayer(ReportGeneratorManager, ClassType);
                    if ((Result != null))
                    {
                        // Stops at the first factory that produced a layer; later factories are
                        // never asked.
                        break;
                    }
                    I = (I + 1);
                }
                while ((I != Limit));
            }
            return Result;
        }
        
        /// <summary>
        /// Same first-match walk as CreateLayer, but each factory builds the layer from an XML
        /// element. FormId is passed through unchanged, and the result is null if no factory
        /// recognises the element.
        /// </summary>
        public TPageLayer LoadLayer(object ReportGeneratorManager, [In] string FormId, [In] IXMLNode LayerElement)
        {
            TPageLayer Result = null;
            int First;
            First = 0;
            int Last;
            Last = (this.FLayerFactoryList.Count - 1);
            int I = First;
            if ((Last >= I))
            {
                int Limit = (Last + 1);
                do
                {
                    Result = (this.FLayerFactoryList.get_Items(I) as IPageLayerFactory).LoadLayer(ReportGeneratorManager, FormId, LayerElement);
                    if ((Result != null))
                    {
                        break;
                    }
                    I = (I + 1);
                }
                while ((I != Limit));
            }
            return Result;
        }
        
        /// <summary>
        /// Saves through the factory chosen by the layer's runtime class. If no factory handles
        /// that class, nothing is written and no error is raised.
        /// </summary>
        public void SaveLayer(IXMLNode ParentElement, [In] TPageLayer Layer)
        {
            IPageLayerFactory Factory = this.GetLayerFactory(Layer.ClassType());
            if ((Factory != null))
            {
                Factory.SaveLayer(ParentElement, Layer);
            }
        }
        
        /// <summary>
        /// Returns the earliest factory whose HandlesLayer accepts the class, or null if none does.
        /// SaveLayer and the four stream methods depend on this lookup.
        /// </summary>
        public IPageLayerFactory GetLayerFactory([In] [TAliasType(typeof(TClass))] TClass ClassType)
        {
            int Last;
            int I;
            IPageLayerFactory Result = null;
            int First;
            First = 0;
            Last = (this.FLayerFactoryList.Count - 1);
            I = First;
            if ((Last >= I))
            {
                int Limit = (Last + 1);
                do
                {
                    if ((this.FLayerFactoryList.get_Items(I) as IPageLayerFactory).HandlesLayer(ClassType))
                    {
                        // Reads the same entry a second time to return it as the factory
                        // interface.
                        Result = this.FLayerFactoryList.get_Items(I) as IPageLayerFactory;
                        break;
                    }
                    I = (I + 1);
                }
                while ((I != Limit));
            }
            return Result;
        }
        
        /// <summary>
        /// Overwrites InputArchive on every factory registered so far. A factory registered after
        /// this call does not get the archive, so the call has to come after registration.
        /// </summary>
        public void SetInputArchive([In] IFileArchive Value)
        {
            int First;
            First = 0;
            int Last;
            Last = (this.FLayerFactoryList.Count - 1);
            int I = First;
            if ((Last >= I))
            {
                int Limit = (Last + 1);
                do
                {
                    (this.FLayerFactoryList.get_Items(I) as IPageLayerFactory).InputArchive = Value;
                    I = (I + 1);
                }
                while ((I != Limit));
            }
        }
        
        /// <summary>
        /// Overwrites OutputArchive on every current factory, with the same ordering rule as
        /// SetInputArchive.
        /// </summary>
        public void SetOutputArchive([In] IFileArchive Value)
        {
            int First;
            First = 0;
            int Last;
            Last = (this.FLayerFactoryList.Count - 1);
            int I = First;
            if ((Last >= I))
            {
                int Limit = (Last + 1);
                do
                {
                    (this.FLayerFactoryList.get_Items(I) as IPageLayerFactory).OutputArchive = Value;
                    I = (I + 1);
                }
                while ((I != Limit));
            }
        }
        
        /// <summary>
        /// Opens a file through the input archive of the factory that handles this layer's class,
        /// passing the layer's Form together with the file name. Each failure raises a formatted
        /// exception instead of returning null.
        /// </summary>
        public TStream OpenInputStream(TPageLayer Layer, string FileName)
        {
            TStream Result;
            IPageLayerFactory Factory;
            // A null layer has no Form, so this message is formatted with the file name alone.
            if ((Layer == null))
            {
                throw ExceptionHelper.CreateFmt(ExceptionClass(), LoadResourceString("ReportGeneratorStrings:Manager_OpenInputNoLayer_ErrMsg"), new object[] {
                            FileName});
            }
            Factory = this.GetLayerFactory(Layer.ClassType());
            // A missing factory and a factory without an input archive raise the same message. Its
            // text gets Form and FileName joined by a backslash; for example, Form "Inv" and
            // "logo.bmp" give "Inv\logo.bmp".
            if (((Factory == null) 
                        || (Factory.InputArchive == null)))
            {
                throw ExceptionHelper.CreateFmt(ExceptionClass(), LoadResourceString("ReportGeneratorStrings:Manager_OpenInput_ErrMsg"), new object[] {
                            (Layer.Form + ("\\" + FileName))});
            }
            Result = Factory.InputArchive.OpenInputStream(Layer.Form, FileName);
            return Result;
        }
        
        /// <summary>
        /// Mirror of OpenInputStream that uses the factory's OutputArchive and the output error
        /// messages.
        /// </summary>
        public TStream OpenOutputStream(TPageLayer Layer, string FileName)
        {
            TStream Result;
            IPageLayerFactory Factory;
            if ((Layer == null))
            {
                throw ExceptionHelper.CreateFmt(ExceptionClass(), LoadResourceString("ReportGeneratorStrings:Manager_OpenOutputNoLayer_ErrMsg"), new object[] {
                            FileName});
            }
            Factory = this.GetLayerFactory(Layer.ClassType());
            if (((Factory == null) 
                        || (Factory.OutputArchive == null)))
            {
                throw ExceptionHelper.CreateFmt(ExceptionClass(), LoadResourceString("ReportGeneratorStrings:Manager_OpenOutput_ErrMsg"), new object[] {
                            (Layer.Form + ("\\" + FileName))});
            }
            Result = Factory.OutputArchive.OpenOutputStream(Layer.Form, FileName);
            return Result;
        }
        
        /// <summary>
        /// Looks the factory up again rather than remembering the one used to open the stream. The
        /// close therefore goes to whatever input archive the factory holds now, so SetInputArchive
        /// between open and close sends it to the new archive.
        /// </summary>
        public void CloseInputStream(TStream Stream, TPageLayer Layer, string FileName)
        {
            IPageLayerFactory Factory;
            if ((Layer == null))
            {
                throw ExceptionHelper.CreateFmt(ExceptionClass(), LoadResourceString("ReportGeneratorStrings:Manager_CloseInputNoLayer_ErrMsg"), new object[] {
                            FileName});
            }
            Factory = this.GetLayerFactory(Layer.ClassType());
            if (((Factory == null) 
                        || (Factory.InputArchive == null)))
            {
                throw ExceptionHelper.CreateFmt(ExceptionClass(), LoadResourceString("ReportGeneratorStrings:Manager_CloseInput_ErrMsg"), new object[] {
                            (Layer.Form + ("\\" + FileName))});
            }
            Factory.InputArchive.CloseInputStream(Stream, Layer.Form, FileName);
        }
        
        /// <summary>
        /// Output counterpart of CloseInputStream, with the same null-layer and missing-archive
        /// checks.
        /// </summary>
        public void CloseOutputStream(TStream Stream, TPageLayer Layer, string FileName)
        {
            IPageLayerFactory Factory;
            if ((Layer == null))
            {
                throw ExceptionHelper.CreateFmt(ExceptionClass(), LoadResourceString("ReportGeneratorStrings:Manager_CloseOutputNoLayer_ErrMsg"), new object[] {
                            FileName});
            }
            Factory = this.GetLayerFactory(Layer.ClassType());
            if (((Factory == null) 
                        || (Factory.OutputArchive == null)))
            {
                throw ExceptionHelper.CreateFmt(ExceptionClass(), LoadResourceString("ReportGeneratorStrings:Manager_CloseOutput_ErrMsg"), new object[] {
                            (Layer.Form + ("\\" + FileName))});
            }
            Factory.OutputArchive.CloseOutputStream(Stream, Layer.Form, FileName);
        }
        
        /// <summary>
        /// Same bounds rule as get_FileArchive: an index outside 0 to Count - 1 gives null.
        /// </summary>
        public IPageLayerFactory get_Factory(int I)
        {
            IPageLayerFactory Result;
            if (((I >= 0) 
                        && (I < this.FLayerFactoryList.Count)))
            {
                Result = this.FLayerFactoryList.get_Items(I) as IPageLayerFactory;
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        
        public int get_FactoryCount()
        {
            int Result = this.FLayerFactoryList.Count;
            return Result;
        }
        
        /// <summary>
        /// Replaces a font by the entry its DefaultFontRef names in DefaultFontList. For example, a
        /// font referencing "Body" returns the list's "Body" item if one is found. A null font, an
        /// empty reference or a name that is not found returns the argument unchanged.
        /// </summary>
        public TFontItem GetFont(TFontItem Font)
        {
            ReportCommonUnit.TFontItem Result = Font;
            if (((Result != null) 
                        && !string.IsNullOrEmpty(Result.DefaultFontRef)))
            {
                ReportCommonUnit.TFontItem Other = DefaultFontList.Find(Result.DefaultFontRef);
                if ((Other != null))
                {
                    Result = Other;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Resolves the font first, then draws through the manager passed in, not the stored field.
        /// A null resolved font skips drawing silently. The argument must be a
        /// TReportGeneratorManager, or the cast throws InvalidCastException.
        /// </summary>
        public void DrawText(object ReportGeneratorManager, int Left, int Top, int Width, int AddToTop, TFontItem Font, TAlignment Alignment, TCanvas Canvas, int Dpi, string Text)
        {
            // Reassigns the parameter, so the manager draws with the resolved list font, not the
            // caller's original.
            Font = GetFont(Font);
            if ((Font != null))
            {
                TReportGeneratorManager RGM = ((TReportGeneratorManager)(ReportGeneratorManager));
                RGM.DrawText(Left, Top, Width, AddToTop, Font, Alignment, Canvas, Dpi, Text);
            }
        }
        
        /// <summary>
        /// Returns true only when a handler was assigned and called. Callers can use the result to
        /// tell whether any post-load processing ran.
        /// </summary>
        public bool DoPostLoadFormEvent(TFormLayout FormLayout)
        {
            bool Result = (this.FOnPostLoadFormEvent != null);
            if (Result)
            {
                this.FOnPostLoadFormEvent(FormLayout);
            }
            return Result;
        }
        
        /// <summary>
        /// Calls the page-level pre-render hook with the canvas and DPI; the return value reports
        /// only whether a handler existed.
        /// </summary>
        public bool DoPreRenderPageLayoutEvent(TPageLayout PageLayout, TCanvas Canvas, int Dpi)
        {
            bool Result = (this.FOnPreRenderPageLayoutEvent != null);
            if (Result)
            {
                this.FOnPreRenderPageLayoutEvent(PageLayout, Canvas, Dpi);
            }
            return Result;
        }
        
        public bool DoPostRenderPageLayoutEvent(TPageLayout PageLayout, TCanvas Canvas, int Dpi)
        {
            bool Result = (this.FOnPostRenderPageLayoutEvent != null);
            if (Result)
            {
                this.FOnPostRenderPageLayoutEvent(PageLayout, Canvas, Dpi);
            }
            return Result;
        }
        
        /// <summary>
        /// Per-layer counterpart of the page hooks. Like them, it returns false and does nothing
        /// when no handler is set.
        /// </summary>
        public bool DoPreRenderLayerEvent(TPageLayer PageLayer, TCanvas Canvas, int Dpi)
        {
            bool Result = (this.FOnPreRenderLayerEvent != null);
            if (Result)
            {
                this.FOnPreRenderLayerEvent(PageLayer, Canvas, Dpi);
            }
            return Result;
        }
        
        public bool DoPostRenderLayerEvent(TPageLayer PageLayer, TCanvas Canvas, int Dpi)
        {
            bool Result = (this.FOnPostRenderLayerEvent != null);
            if (Result)
            {
                this.FOnPostRenderLayerEvent(PageLayer, Canvas, Dpi);
            }
            return Result;
        }
        
        /// <summary>
        /// Passes field, layer, canvas, DPI, text and vertical offset to the hook. True means only
        /// that a handler was present and was called.
        /// </summary>
        public bool DoDrawLayerFieldEvent([In] object Field, TPageLayer PageLayer, TCanvas Canvas, int Dpi, [In] string Text, int AddToTop)
        {
            bool Result = (this.FOnDrawLayerFieldEvent != null);
            if (Result)
            {
                this.FOnDrawLayerFieldEvent(Field, PageLayer, Canvas, Dpi, Text, AddToTop);
            }
            return Result;
        }
        
        /// <summary>
        /// With no handler, every layer counts as rendable; otherwise the handler's answer is
        /// returned as it is.
        /// </summary>
        public bool DoIsLayerRendableEvent(TPageLayer PageLayer)
        {
            bool Result;
            if ((this.FOnIsLayerRendableEvent != null))
            {
                Result = this.FOnIsLayerRendableEvent(PageLayer);
            }
            else
            {
                Result = true;
            }
            return Result;
        }
        
        /// <summary>
        /// The handler receives the default margins and its result replaces them completely; with
        /// no handler the default is returned.
        /// </summary>
        public TPageMarginsMM DoGetPageMarginsEvent(TPageLayout PageLayout, TPageMarginsMM Default)
        {
            TPageMarginsMM Result;
            if ((this.FOnGetPageMarginsEvent != null))
            {
                Result = this.FOnGetPageMarginsEvent(PageLayout, Default);
            }
            else
            {
                Result = Default;
            }
            return Result;
        }
        
        /// <summary>
        /// Same fallback pattern as the margins hook, applied to printer orientation.
        /// </summary>
        public TPrinterOrientation DoGetPageOrientationEvent(TPageLayout PageLayout, TPrinterOrientation Default)
        {
            TPrinterOrientation Result;
            if ((this.FOnGetPageOrientationEvent != null))
            {
                Result = this.FOnGetPageOrientationEvent(PageLayout, Default);
            }
            else
            {
                Result = Default;
            }
            return Result;
        }
        
        /// <summary>
        /// Default is optional and empty if omitted. It is returned only when no handler is set,
        /// and the handler also receives it so it can fall back to it.
        /// </summary>
        public string DoGetFieldLayerDataEvent([In] string Form, int Page, string Data, [DefaultParameterValue("")] string Default)
        {
            System.String Result;
            if ((this.FOnGetFieldLayerDataEvent != null))
            {
                Result = this.FOnGetFieldLayerDataEvent(Form, Page, Data, Default);
            }
            else
            {
                Result = Default;
            }
            return Result;
        }
        
        /// <summary>
        /// Default is not passed to the handler, so an assigned handler must produce its own
        /// fallback. Default is used only when no handler is set.
        /// </summary>
        public string DoGetExtFuncDataEvent([In] string FunctionName, ICyveviaAddress CyveviaAddress, TFormatString Format, IDataProvider DataProvider, [DefaultParameterValue("")] string Default)
        {
            System.String Result;
            if ((this.FOnGetExtFuncDataEvent != null))
            {
                Result = this.FOnGetExtFuncDataEvent(FunctionName, CyveviaAddress, Format, DataProvider);
            }
            else
            {
                Result = Default;
            }
            return Result;
        }
        
        /// <summary>
        /// Indexer published under the name LayerFactoryItems. It wraps get_Factory, so an
        /// out-of-range index yields null instead of an exception.
        /// </summary>
        [IndexerName("LayerFactoryItems")]
        [Browsable(false)]
        public IPageLayerFactory this[int I]
        {
            get
            {
                IPageLayerFactory Result = get_Factory(I);
                return Result;
            }
        }
        
        /// <summary>
        /// Same count as get_FactoryCount, exposed as a property.
        /// </summary>
        [Browsable(false)]
        public int LayerFactoryCount
        {
            get
            {
                int Result = get_FactoryCount();
                return Result;
            }
        }
        
        /// <summary>
        /// Named accessor that forwards to get_FileArchive, with the same null result for bad
        /// indices.
        /// </summary>
        [SpecialName]
        public IFileArchive get_FileArchiveItems(int I)
        {
            IFileArchive Result = get_FileArchive(I);
            return Result;
        }
        
        /// <summary>
        /// Read/write flag that starts as true. This class only stores it and applies no logic to
        /// it.
        /// </summary>
        [Browsable(false)]
        public bool UseNonRendableLayerForMargins
        {
            get
            {
                bool Result = this.FUseNonRendableLayerForMargins;
                return Result;
            }
            set
            {
                this.FUseNonRendableLayerForMargins = value;
            }
        }
        
        /// <summary>
        /// Read/write flag that starts as true. This class only stores and exposes it.
        /// </summary>
        [Browsable(false)]
        public bool AlwaysRenderLayerWithoutGroup
        {
            get
            {
                bool Result = this.FAlwaysRenderLayerWithoutGroup;
                return Result;
            }
            set
            {
                this.FAlwaysRenderLayerWithoutGroup = value;
            }
        }
        
        /// <summary>
        /// Synchronized instance methods lock on this object, so the hook accessors and the
        /// add/remove pairs below cannot interleave on one handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPreRenderPageLayoutEvent get_OnPreRenderPageLayoutEvent()
        {
            TPreRenderPageLayoutEvent Result = this.FOnPreRenderPageLayoutEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPreRenderPageLayoutEvent(TPreRenderPageLayoutEvent Value)
        {
            this.FOnPreRenderPageLayoutEvent = Value;
        }
        
        /// <summary>
        /// Holds a single handler: add replaces any earlier one instead of combining them. remove
        /// clears the field only when given the currently stored delegate; any other delegate
        /// leaves it unchanged.
        /// </summary>
        [Browsable(false)]
        public event TPreRenderPageLayoutEvent OnPreRenderPageLayoutEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnPreRenderPageLayoutEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Uses delegate equality, so a delegate for the same target and method as the
                // stored one also counts as a match.
                if ((this.FOnPreRenderPageLayoutEvent == value))
                {
                    this.set_OnPreRenderPageLayoutEvent(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPostRenderPageLayoutEvent get_OnPostRenderPageLayoutEvent()
        {
            TPostRenderPageLayoutEvent Result = this.FOnPostRenderPageLayoutEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPostRenderPageLayoutEvent(TPostRenderPageLayoutEvent Value)
        {
            this.FOnPostRenderPageLayoutEvent = Value;
        }
        
        /// <summary>
        /// Single-handler event: a new add overwrites the previous post-render page handler.
        /// </summary>
        [Browsable(false)]
        public event TPostRenderPageLayoutEvent OnPostRenderPageLayoutEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnPostRenderPageLayoutEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((this.FOnPostRenderPageLayoutEvent == value))
                {
                    this.set_OnPostRenderPageLayoutEvent(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPreRenderLayerEvent get_OnPreRenderLayerEvent()
        {
            TPreRenderLayerEvent Result = this.FOnPreRenderLayerEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPreRenderLayerEvent(TPreRenderLayerEvent Value)
        {
            this.FOnPreRenderLayerEvent = Value;
        }
        
        /// <summary>
        /// Single-handler event for the per-layer pre-render hook; add replaces, and remove clears
        /// only a matching delegate.
        /// </summary>
        [Browsable(false)]
        public event TPreRenderLayerEvent OnPreRenderLayerEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnPreRenderLayerEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((this.FOnPreRenderLayerEvent == value))
                {
                    this.set_OnPreRenderLayerEvent(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPostRenderLayerEvent get_OnPostRenderLayerEvent()
        {
            TPostRenderLayerEvent Result = this.FOnPostRenderLayerEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPostRenderLayerEvent(TPostRenderLayerEvent Value)
        {
            this.FOnPostRenderLayerEvent = Value;
        }
        
        /// <summary>
        /// Single-handler event for the per-layer post-render hook; same replace-on-add rule.
        /// </summary>
        [Browsable(false)]
        public event TPostRenderLayerEvent OnPostRenderLayerEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnPostRenderLayerEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((this.FOnPostRenderLayerEvent == value))
                {
                    this.set_OnPostRenderLayerEvent(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIsLayerRendableEvent get_OnIsLayerRendableEvent()
        {
            TIsLayerRendableEvent Result = this.FOnIsLayerRendableEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnIsLayerRendableEvent(TIsLayerRendableEvent Value)
        {
            this.FOnIsLayerRendableEvent = Value;
        }
        
        /// <summary>
        /// Only one rendability handler can be active. Removing it restores the default of
        /// rendering every layer.
        /// </summary>
        [Browsable(false)]
        public event TIsLayerRendableEvent OnIsLayerRendableEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnIsLayerRendableEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((this.FOnIsLayerRendableEvent == value))
                {
                    this.set_OnIsLayerRendableEvent(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPostLoadFormEvent get_OnPostLoadFormEvent()
        {
            TPostLoadFormEvent Result = this.FOnPostLoadFormEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPostLoadFormEvent(TPostLoadFormEvent Value)
        {
            this.FOnPostLoadFormEvent = Value;
        }
        
        /// <summary>
        /// Single-handler event fired by DoPostLoadFormEvent; a second add discards the first
        /// handler.
        /// </summary>
        [Browsable(false)]
        public event TPostLoadFormEvent OnPostLoadFormEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnPostLoadFormEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((this.FOnPostLoadFormEvent == value))
                {
                    this.set_OnPostLoadFormEvent(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetPageMarginsEvent get_OnGetPageMarginsEvent()
        {
            TGetPageMarginsEvent Result = this.FOnGetPageMarginsEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetPageMarginsEvent(TGetPageMarginsEvent Value)
        {
            this.FOnGetPageMarginsEvent = Value;
        }
        
        /// <summary>
        /// Once removed, DoGetPageMarginsEvent goes back to returning its default margins.
        /// </summary>
        [Browsable(false)]
        public event TGetPageMarginsEvent OnGetPageMarginsEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnGetPageMarginsEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((this.FOnGetPageMarginsEvent == value))
                {
                    this.set_OnGetPageMarginsEvent(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetPageOrientationEvent get_OnGetPageOrientationEvent()
        {
            TGetPageOrientationEvent Result = this.FOnGetPageOrientationEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetPageOrientationEvent(TGetPageOrientationEvent Value)
        {
            this.FOnGetPageOrientationEvent = Value;
        }
        
        /// <summary>
        /// Single-handler event; without a handler, orientation falls back to the caller's default.
        /// </summary>
        [Browsable(false)]
        public event TGetPageOrientationEvent OnGetPageOrientationEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnGetPageOrientationEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((this.FOnGetPageOrientationEvent == value))
                {
                    this.set_OnGetPageOrientationEvent(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDrawLayerFieldEvent get_OnDrawLayerFieldEvent()
        {
            TDrawLayerFieldEvent Result = this.FOnDrawLayerFieldEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawLayerFieldEvent(TDrawLayerFieldEvent Value)
        {
            this.FOnDrawLayerFieldEvent = Value;
        }
        
        /// <summary>
        /// Single-handler event used by DoDrawLayerFieldEvent; add overwrites, remove needs the
        /// stored delegate.
        /// </summary>
        [Browsable(false)]
        public event TDrawLayerFieldEvent OnDrawLayerFieldEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnDrawLayerFieldEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((this.FOnDrawLayerFieldEvent == value))
                {
                    this.set_OnDrawLayerFieldEvent(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetFieldLayerDataEvent get_OnGetFieldLayerDataEvent()
        {
            TGetFieldLayerDataEvent Result = this.FOnGetFieldLayerDataEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetFieldLayerDataEvent(TGetFieldLayerDataEvent Value)
        {
            this.FOnGetFieldLayerDataEvent = Value;
        }
        
        /// <summary>
        /// Single-handler event supplying field layer data; without it, DoGetFieldLayerDataEvent
        /// returns its Default argument.
        /// </summary>
        [Browsable(false)]
        public event TGetFieldLayerDataEvent OnGetFieldLayerDataEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnGetFieldLayerDataEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((this.FOnGetFieldLayerDataEvent == value))
                {
                    this.set_OnGetFieldLayerDataEvent(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetExtFuncDataEvent get_OnGetExtFuncDataEvent()
        {
            TGetExtFuncDataEvent Result = this.FOnGetExtFuncDataEvent;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetExtFuncDataEvent(TGetExtFuncDataEvent Value)
        {
            this.FOnGetExtFuncDataEvent = Value;
        }
        
        /// <summary>
        /// Single-handler event for external function data; removing it brings back the Default
        /// argument as the result.
        /// </summary>
        [Browsable(false)]
        public event TGetExtFuncDataEvent OnGetExtFuncDataEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnGetExtFuncDataEvent(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((this.FOnGetExtFuncDataEvent == value))
                {
                    this.set_OnGetExtFuncDataEvent(null);
                }
            }
        }
        
        /// <summary>
        /// Returns the live list, not a copy, so changes made by callers show up in this handler.
        /// </summary>
        [Browsable(false)]
        public TBooleanPropertyList ExcludingLayerProperties
        {
            get
            {
                TBooleanPropertyList Result = this.FExcludingLayerProperties;
                return Result;
            }
        }
        
        /// <summary>
        /// Returns the same list GetFont searches; fonts added here become targets for
        /// DefaultFontRef lookups.
        /// </summary>
        [Browsable(false)]
        public TFontList DefaultFontList
        {
            get
            {
                TFontList Result = this.FDefaultFontList;
                return Result;
            }
        }
        
        /// <summary>
        /// Releases the object through TObjectHelper.Free.
        /// </summary>
        public void Free()
        {
            global::Borland.Delphi.TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return global::Borland.Delphi.TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// The static class-level helpers cast the class reference Self to TClass and forward to
        /// the matching TObjectHelper routine.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(TFormLayoutHandlerClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassName(((TClass)(Self)));
        }
        
        [TMethod(4)]
        public static bool ClassNameIs(TFormLayoutHandlerClass Self, [In] string Name)
        {
            return global::Borland.Delphi.TObjectHelper.ClassNameIs(((TClass)(Self)), Name);
        }
        
        [TMethod(4)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TFormLayoutHandlerClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassParent(((TClass)(Self)));
        }
        
        [TMethod(4)]
        public static global::System.Type ClassInfo(TFormLayoutHandlerClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassInfo(((TClass)(Self)));
        }
        
        [TMethod(4)]
        public static bool InheritsFrom(TFormLayoutHandlerClass Self, TClass AClass)
        {
            return global::Borland.Delphi.TObjectHelper.InheritsFrom(((TClass)(Self)), AClass);
        }
        
        [TMethod(4)]
        public static global::System.Reflection.MemberInfo MethodAddress(TFormLayoutHandlerClass Self, [In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.MethodAddress(((TClass)(Self)), AName);
        }
        
        [TMethod(4)]
        public static string MethodName(TFormLayoutHandlerClass Self, global::System.Reflection.MemberInfo ACode)
        {
            return global::Borland.Delphi.TObjectHelper.MethodName(((TClass)(Self)), ACode);
        }
        
        /// <summary>
        /// The instance helpers pass this object straight to TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>
        /// Message is passed by reference, so changes TObjectHelper.Dispatch makes to it reach the
        /// caller.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
