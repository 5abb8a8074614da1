using Borland.Vcl;
using XbrlEnumValueDefinitionUnit;
using XbrlProjectUnit;
using XbrlTupleValueDefinitionUnit;
using XbrlValueDefinitionUnit;

namespace XbrlUtilsUnit
{
    /// <summary>
    /// Reads the XBRL definitions a template carries as text (a field's "xbrl" tag, a section's tuples and hidden fields):
    /// the XML of the list's node, whatever its name.
    /// </summary>
    public class TXbrlUtils
    {
        internal static IXMLNode ReadRoot(string aStr)
        {
            IXMLDocument Doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            Doc.LoadFromXML(aStr);
            return Doc.GetDocumentElement();
        }

        public static TXbrlValueDefinitionList GetValueDefinitionListFromStr(string aStr)
        {
            TXbrlValueDefinitionList Result = new TXbrlValueDefinitionList(true);
            Result.Load(ReadRoot(aStr));
            return Result;
        }

        public static TXbrlTupleValueDefinitionList GetTupleValueDefinitionListFromStr(string aStr)
        {
            TXbrlTupleValueDefinitionList Result = new TXbrlTupleValueDefinitionList(true);
            Result.Load(ReadRoot(aStr));
            return Result;
        }

        /// <summary>The hidden fields: a "field" child of the root for each.</summary>
        public static TXbrlEnumValueDefinitionList GetEnumValueDefinitionListFromStr(string aStr)
        {
            TXbrlEnumValueDefinitionList Result = new TXbrlEnumValueDefinitionList();
            IXMLNodeList Nodes = ReadRoot(aStr).GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                if (Nodes.Get(I).GetNodeName() != "field")
                    continue;
                TXbrlEnumValueDefinition Field = new TXbrlEnumValueDefinition();
                Field.Load(Nodes.Get(I));
                Result.Add(Field);
            }
            return Result;
        }

        /// <summary>
        /// Gives each copy taxonomy of the project whose master has a definition in the list a definition too: a new one for
        /// the master's element when it has none; it takes over the master's value (CopyFromOtherTaxonomy). The differences
        /// a copy's definition gets are added to aChanges when one is given.
        /// </summary>
        public static void CopyTaxonomyDefinitionFromMasters(TXbrlValueDefinitionList aValueDefs, TStrings aChanges, TXbrlProject aXbrlProject)
        {
            for (int I = 0; I < aXbrlProject.ArchiveCount; I++)
            {
                TXbrlProject.TProjectArchive Archive = aXbrlProject.get_Archives(I);
                for (int J = 0; J < Archive.Count; J++)
                {
                    TXbrlProject.TProjectTaxonomy Copy = Archive.get_Items(J);
                    TXbrlValueDefinition Master = Copy.ProjectType == XbrlPackageTypes.TXbrlProjectType.xptCopy ? aValueDefs.FindByTaxonomy(Copy.MasterUniqueId) : null;
                    if (Master == null)
                        continue;
                    TXbrlValueDefinition Definition = aValueDefs.FindByTaxonomy(Copy.UniqueId);
                    if (Definition == null)
                    {
                        Definition = new TXbrlValueDefinition(Copy.UniqueId, null);
                        Definition.FElementRef = Master.FElementRef;
                        aValueDefs.Add(Definition);
                    }
                    TXbrlValueDefinition Before = new TXbrlValueDefinition(Copy.UniqueId, null);
                    Before.Assign(Definition);
                    Definition.CopyFromOtherTaxonomy(Master);
                    string Difference = Before.GetDifferenceAsText(Definition);
                    if (aChanges != null && Difference != "")
                        aChanges.Add(Copy.Description + ": " + Difference);
                }
            }
        }
    }
}
