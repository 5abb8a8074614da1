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
            Result.Load(ReadRoot(aStr));
            return Result;
        }

        /// <summary>
        /// Gives each copy taxonomy of the project (nil: none) the definitions its master has in the lists (either may be nil): a
        /// definition of the master's element, or tuple of the master's id, for the copy when it has none, which takes over
        /// the master's value (CopyFromOtherTaxonomy).
        /// </summary>
        public static void CopyTaxonomyDefinitionFromMasters(TXbrlValueDefinitionList aValueDefs, TXbrlTupleValueDefinitionList aTupleDefs, TXbrlProject aXbrlProject)
        {
            for (int I = 0; aXbrlProject != null && I < aXbrlProject.ArchiveCount; I++)
            {
                TXbrlProject.TProjectArchive Archive = aXbrlProject.get_Archives(I);
                for (int J = 0; J < Archive.Count; J++)
                {
                    TXbrlProject.TProjectTaxonomy Copy = Archive.get_Items(J);
                    if (Copy.ProjectType != XbrlPackageTypes.TXbrlProjectType.xptCopy)
                        continue;
                    TXbrlValueDefinition Master = aValueDefs == null ? null : aValueDefs.FindByTaxonomy(Copy.MasterUniqueId);
                    if (Master != null)
                    {
                        TXbrlValueDefinition Definition = aValueDefs.FindByTaxonomy(Copy.UniqueId);
                        if (Definition == null)
                        {
                            Definition = new TXbrlValueDefinition(Copy.UniqueId, null);
                            Definition.FElementRef = Master.FElementRef;
                            aValueDefs.Add(Definition);
                        }
                        Definition.CopyFromOtherTaxonomy(Master);
                    }
                    for (int K = 0; aTupleDefs != null && K < aTupleDefs.Count; K++)
                    {
                        TXbrlTupleValueDefinition MasterTuple = aTupleDefs[K];
                        if (MasterTuple.TaxonomyUniqueId != Copy.MasterUniqueId)
                            continue;
                        TXbrlTupleValueDefinition Tuple = aTupleDefs.FindItem(MasterTuple.TupleId, Copy.UniqueId);
                        if (Tuple == null)
                        {
                            Tuple = new TXbrlTupleValueDefinition(MasterTuple.TupleId, Copy.UniqueId, null);
                            Tuple.FElementRef = MasterTuple.FElementRef;
                            aTupleDefs.Add(Tuple, false);
                        }
                        if (Tuple.ChildValues.Length == MasterTuple.ChildValues.Length)
                            Tuple.CopyFromOtherTaxonomy(MasterTuple);
                    }
                }
            }
        }
    }
}
