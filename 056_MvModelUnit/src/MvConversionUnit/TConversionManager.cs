using System;
using Borland.Vcl;
using MvModelUnit;

namespace MvConversionUnit
{
    /// <summary>
    /// A step of a conversion list handed to the program: true when the program did the step.
    /// </summary>
    public delegate bool TConversionTagEvent(TConversionManager Sender, TModelManager Data, IXMLNode Node);

    /// <summary>
    /// Runs the steps of a conversion list (an XML file in the program's folder) on a document's models. The list's
    /// "conversion" elements each bring a file older than their "version" up to it; other elements under the root are
    /// named groups of steps (as "convert-financial-year"). Each step (a child element of a conversion or group) is handed
    /// to OnConversionTag; a step the program does not take is left undone.
    /// </summary>
    [Borland.Delphi.TUnitName("MvConversionUnit")]
    public class TConversionManager : System.ComponentModel.Component
    {
        public const string cConversionTag = "conversion";
        public const string cVersionAttribute = "version";

        public TConversionTagEvent OnConversionTag;

        public TConversionManager(System.ComponentModel.Component AOwner)
        {
        }

        /// <summary>Runs the steps of every conversion whose version lies above aFromVersion and up to aToVersion, in the list's order.</summary>
        public void ConvertBetweenVersions(TModelManager aModelManager, string aFileName, string aFromVersion, string aToVersion)
        {
            Core.BuildVersion From = new Core.BuildVersion(aFromVersion);
            Core.BuildVersion To = new Core.BuildVersion(aToVersion);
            IXMLNodeList Nodes = LoadList(aFileName).GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                IXMLNode Conversion = Nodes.Get(I);
                if (Conversion.GetNodeName() != cConversionTag || !Conversion.HasAttribute(cVersionAttribute))
                    continue;
                Core.BuildVersion Version = new Core.BuildVersion(TXMLNode.VarToStr(Conversion.GetAttribute(cVersionAttribute)));
                if (From.Compare(Version) == Core.BuildVersionCompareResult.LessThan && Version.Compare(To) != Core.BuildVersionCompareResult.GreaterThan)
                    RunSteps(aModelManager, Conversion);
            }
        }

        /// <summary>Runs the steps of the list's group aTag (the element of that name under the root; none when the list has none).</summary>
        public void ConvertTag(TModelManager aModelManager, string aFileName, string aTag)
        {
            IXMLNode Group = LoadList(aFileName).GetChildNodes().FindNode(aTag);
            if (Group != null)
                RunSteps(aModelManager, Group);
        }

        internal void RunSteps(TModelManager aModelManager, IXMLNode aParent)
        {
            IXMLNodeList Steps = aParent.GetChildNodes();
            for (int I = 0; I < Steps.GetCount(); I++)
                if (Steps.Get(I).GetNodeType() == TNodeType.ntElement && OnConversionTag != null)
                    OnConversionTag(this, aModelManager, Steps.Get(I));
        }

        static IXMLNode LoadList(string aFileName)
        {
            TXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component)null);
            Doc.LoadFromFile(aFileName);
            return Doc.GetDocumentElement();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
