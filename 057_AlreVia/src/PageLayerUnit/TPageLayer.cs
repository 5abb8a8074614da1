using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using ReportCommonUnit;

namespace PageLayerUnit
{
    /// <summary>
    /// A layer of a form's page (a PDF page as its background, ...): placed at its bounds (in the layer's dpi) on the
    /// page, with its properties (background, inactive ...), its content kept in a file of its form (Href; "file.pdf[3]"
    /// names page 3 of the file) in the archive of the factory that makes its class. The report generator manager's form
    /// layout handler finds that archive. A layer's metadata is an element of the form layout's XML: its class in
    /// "type", and "href", "left", "top", "right", "bottom", "dpi" and a "property" element (name, value) for each
    /// property.
    /// </summary>
    [TUnitName("PageLayerUnit")]
    public abstract partial class TPageLayer : IDisposable
    {
        public const string cLayerElement = "layer";

        internal object FReportGeneratorManager;
        internal string FFileExtension = "";
        internal string FHref = "";
        internal string FForm = "";
        internal TRect FBounds;
        internal int FDpi = 300;
        internal TBooleanPropertyList FProperties = new TBooleanPropertyList();
        protected internal bool Disposed_;

        protected TPageLayer(object ReportGeneratorManager)
        {
            FReportGeneratorManager = ReportGeneratorManager;
        }

        /// <summary>The layer's file in its form's archive, with the page it shows ("file.pdf[3]").</summary>
        public string Href
        {
            get { return FHref; }
            set { FHref = value ?? ""; }
        }

        /// <summary>The form the layer belongs to (its files are the form's in the archive).</summary>
        public string Form
        {
            get { return FForm; }
            set { FForm = value ?? ""; }
        }

        /// <summary>The resolution the layer's bounds are given in.</summary>
        public int Dpi
        {
            get { return FDpi; }
            set { FDpi = value; }
        }

        public TRect Bounds
        {
            get { return FBounds; }
            set { FBounds = value; }
        }

        public TBooleanPropertyList Properties
        {
            get { return FProperties; }
        }

        public object GetReportGeneratorManager()
        {
            return FReportGeneratorManager;
        }

        /// <summary>The report generator manager's form layout handler (nil without a manager).</summary>
        public object GetFormLayoutHandler()
        {
            ReportGeneratorManagerUnit.TReportGeneratorManager Manager = FReportGeneratorManager as ReportGeneratorManagerUnit.TReportGeneratorManager;
            return Manager == null ? null : Manager.FormLayoutHandler;
        }

        /// <summary>The layer's file in the archive: its Href without the page.</summary>
        public string GetFileName()
        {
            int Page = FHref.IndexOf('[');
            return Page >= 0 ? FHref.Substring(0, Page) : FHref;
        }

        protected internal abstract void LoadContentFromStream(TStream InputStream);

        protected internal abstract void SaveContentToStream(TStream OutputStream);

        /// <summary>Reads the layer's content from its file in the archive of the factory that makes its class.</summary>
        public void LoadContentFromStream()
        {
            FormLayoutUnit.TFormLayoutHandler Handler = (FormLayoutUnit.TFormLayoutHandler)GetFormLayoutHandler();
            TStream Stream = Handler.OpenInputStream(this, GetFileName());
            try
            {
                LoadContentFromStream(Stream);
            }
            finally
            {
                Handler.CloseInputStream(Stream, this, GetFileName());
            }
        }

        /// <summary>Writes the layer's content to its file in the archive of the factory that makes its class.</summary>
        public void SaveContentToStream()
        {
            FormLayoutUnit.TFormLayoutHandler Handler = (FormLayoutUnit.TFormLayoutHandler)GetFormLayoutHandler();
            TStream Stream = Handler.OpenOutputStream(this, GetFileName());
            try
            {
                SaveContentToStream(Stream);
            }
            finally
            {
                Handler.CloseOutputStream(Stream, this, GetFileName());
            }
        }

        static string ChildText(IXMLNode Element, string Name, string Default)
        {
            IXMLNode Child = Element.GetChildNodes().FindNode(Name);
            return Child == null ? Default : Child.GetText();
        }

        static int ChildInt(IXMLNode Element, string Name, int Default)
        {
            int Value;
            return int.TryParse(ChildText(Element, Name, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out Value) ? Value : Default;
        }

        /// <summary>Reads the layer's file, bounds, dpi and properties from its element.</summary>
        public virtual void LoadFromMetadata(IXMLNode RootElement)
        {
            FHref = ChildText(RootElement, "href", "");
            FBounds.Left = ChildInt(RootElement, "left", 0);
            FBounds.Top = ChildInt(RootElement, "top", 0);
            FBounds.Right = ChildInt(RootElement, "right", 0);
            FBounds.Bottom = ChildInt(RootElement, "bottom", 0);
            FDpi = ChildInt(RootElement, "dpi", FDpi);
            IXMLNodeList Children = RootElement.GetChildNodes();
            for (int I = 0; I < Children.GetCount(); I++)
            {
                IXMLNode Child = Children.get_Nodes(I);
                if (Child.GetNodeName() == "property")
                    FProperties.SetProperty(Convert.ToString(Child.GetAttribute("name")), Convert.ToString(Child.GetAttribute("value")) == "true");
            }
        }

        /// <summary>Writes the layer as a new "layer" element of the parent: its class, file, bounds, dpi and properties.</summary>
        public virtual void SaveToMetadata(IXMLNode ParentElement)
        {
            IXMLNode Element = ParentElement.AddChild(cLayerElement);
            Element.AddChild("type").SetText(ClassName(ClassType()));
            Element.AddChild("href").SetText(FHref);
            Element.AddChild("left").SetText(FBounds.Left.ToString(CultureInfo.InvariantCulture));
            Element.AddChild("top").SetText(FBounds.Top.ToString(CultureInfo.InvariantCulture));
            Element.AddChild("right").SetText(FBounds.Right.ToString(CultureInfo.InvariantCulture));
            Element.AddChild("bottom").SetText(FBounds.Bottom.ToString(CultureInfo.InvariantCulture));
            Element.AddChild("dpi").SetText(FDpi.ToString(CultureInfo.InvariantCulture));
            foreach (string Name in FProperties.Names)
            {
                IXMLNode Property = Element.AddChild("property");
                Property.SetAttribute("name", Name);
                Property.SetAttribute("value", FProperties.IsSet(Name, true) ? "true" : "false");
            }
        }

        /// <summary>What the layer is, as the layout editor names it.</summary>
        public abstract string GetLayerDescriptionTag();

        /// <summary>Draws the layer on the page's canvas at the dpi, zoomed (percent).</summary>
        public abstract void RenderPage(TCanvas Canvas, int Dpi, int ZoomScale);

        /// <summary>The layer's content's own size.</summary>
        public abstract TRect GetOriginalBounds();

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FProperties.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public static string ClassName(TClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [ComVisible(false), CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TPageLayer).TypeHandle;
            }
        }
    }
}
