using System;
using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;
using XbrlExportSettingsUnit;
using XbrlPackageTypes;

namespace XbrlProjectUnit
{
    /// <summary>
    /// The program's XBRL project (Sve_Xbrl.wkx in the program folder): the taxonomies a document can be tagged and
    /// reported in, grouped in archives. An XML file: "xbrl-project" holds "archive" nodes (attribute description), each
    /// "taxonomy" nodes (attributes id, description, type none/master/copy, master (the unique id of a copy's master),
    /// schema-ref (the taxonomy's entry point)) with their "namespace" nodes (prefix, uri) and the "element" nodes of their
    /// export settings.
    /// </summary>
    [TUnitName("XbrlProjectUnit")]
    public class TXbrlProject : IDisposable
    {
        internal static readonly string[] cProjectTypeArr = { "none", "master", "copy" };

        public class TProjectTaxonomy
        {
            internal int FUniqueId;
            internal int FMasterUniqueId = -1;
            internal string FDescription;
            internal string FSchemaRef;
            internal TXbrlProjectType FProjectType;
            internal readonly TXbrlExportSettings FExportSettings = new TXbrlExportSettings();
            internal readonly List<KeyValuePair<string, string>> FNameSpaces = new List<KeyValuePair<string, string>>();
            internal XbrlTaxonomyUnit.TXbrlTaxonomy FTaxonomy;

            internal TProjectTaxonomy(IXMLNode aNode)
            {
                FUniqueId = Borland.Vcl.Units.SysUtils.StrToInt(Convert.ToString(aNode.GetAttribute("id")));
                FDescription = Convert.ToString(aNode.GetAttribute("description"));
                FSchemaRef = aNode.HasAttribute("schema-ref") ? Convert.ToString(aNode.GetAttribute("schema-ref")) : "";
                FProjectType = (TXbrlProjectType)Math.Max(0, Array.IndexOf(cProjectTypeArr, Convert.ToString(aNode.GetAttribute("type"))));
                if (aNode.HasAttribute("master"))
                    FMasterUniqueId = Borland.Vcl.Units.SysUtils.StrToInt(Convert.ToString(aNode.GetAttribute("master")));
                IXMLNodeList Nodes = aNode.GetChildNodes();
                for (int I = 0; I < Nodes.GetCount(); I++)
                {
                    IXMLNode Node = Nodes.Get(I);
                    if (Node.GetNodeName() == "namespace")
                        FNameSpaces.Add(new KeyValuePair<string, string>(Convert.ToString(Node.GetAttribute("prefix")), Convert.ToString(Node.GetAttribute("uri"))));
                }
                FExportSettings.Load(aNode);
            }

            public int UniqueId
            {
                get { return FUniqueId; }
            }

            /// <summary>The master taxonomy of a copy (its definitions are copied from the master's); -1 for others.</summary>
            public int MasterUniqueId
            {
                get { return FMasterUniqueId; }
            }

            public string Description
            {
                get { return FDescription; }
            }

            /// <summary>The taxonomy's entry point, which an instance names in its schemaRef.</summary>
            public string SchemaRef
            {
                get { return FSchemaRef; }
            }

            public TXbrlProjectType ProjectType
            {
                get { return FProjectType; }
            }

            public TXbrlExportSettings ExportSettings
            {
                get { return FExportSettings; }
            }

            /// <summary>The taxonomy's namespaces, prefix and URI.</summary>
            public List<KeyValuePair<string, string>> NameSpaces
            {
                get { return FNameSpaces; }
            }

            /// <summary>The taxonomy itself (its schema is not read: the project's export settings hold what is used).</summary>
            public XbrlTaxonomyUnit.TXbrlTaxonomy Taxonomy
            {
                get
                {
                    if (FTaxonomy == null)
                        FTaxonomy = new XbrlTaxonomyUnit.TXbrlTaxonomy();
                    return FTaxonomy;
                }
            }
        }

        public class TProjectArchive
        {
            internal string FDescription;
            internal readonly List<TProjectTaxonomy> FItems = new List<TProjectTaxonomy>();

            public string Description
            {
                get { return FDescription; }
            }

            public int Count
            {
                get { return FItems.Count; }
            }

            public TProjectTaxonomy get_Items(int Index)
            {
                return FItems[Index];
            }
        }

        internal readonly List<TProjectArchive> FArchives = new List<TProjectArchive>();
        protected internal bool Disposed_;

        /// <summary>Reads the project file; a missing file gives a project without taxonomies.</summary>
        public TXbrlProject(string aFileName)
        {
            if (!System.IO.File.Exists(aFileName))
                return;
            IXMLDocument Doc = new TXMLDocument(aFileName);
            Doc.SetActive(true);
            IXMLNodeList Nodes = Doc.GetDocumentElement().GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                IXMLNode Node = Nodes.Get(I);
                if (Node.GetNodeName() != "archive")
                    continue;
                TProjectArchive Archive = new TProjectArchive();
                Archive.FDescription = Convert.ToString(Node.GetAttribute("description"));
                IXMLNodeList Taxonomies = Node.GetChildNodes();
                for (int J = 0; J < Taxonomies.GetCount(); J++)
                {
                    if (Taxonomies.Get(J).GetNodeName() == "taxonomy")
                        Archive.FItems.Add(new TProjectTaxonomy(Taxonomies.Get(J)));
                }
                FArchives.Add(Archive);
            }
        }

        public int ArchiveCount
        {
            get { return FArchives.Count; }
        }

        public TProjectArchive get_Archives(int Index)
        {
            return FArchives[Index];
        }

        /// <summary>The taxonomy of this unique id in any archive; nil when the project has none.</summary>
        public TProjectTaxonomy GetTaxonomy(int aUniqueId)
        {
            foreach (TProjectArchive Archive in FArchives)
                foreach (TProjectTaxonomy Taxonomy in Archive.FItems)
                    if (Taxonomy.UniqueId == aUniqueId)
                        return Taxonomy;
            return null;
        }

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}

namespace XbrlProjectUnit.Units
{
    [TUnitName("XbrlProjectUnit")]
    public sealed class XbrlProjectUnit
    {
    }
}
