using System;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using Form = Cyvevia.Engines.Delf.Base.Form;

namespace DelfTypesUnit
{
    /// <summary>
    /// A binary path (TBinPath) in a package: the numbers the engine reaches a form, an instance,
    /// a node and an endless row by.
    /// </summary>
    public partial class TBinPathObj
    {
        public string Package;
        public int Root = -1;
        public int Form = -1;
        public int Attribute = -1;
        public int Instance = -1;

        public TBinPathObj()
        {
            Row = -1;
        }

        public TBinPathObj(string PackageId, int Root, int Form, int Attribute, int Instance, int Row)
        {
            Package = PackageId;
            this.Root = Root;
            this.Form = Form;
            this.Attribute = Attribute;
            this.Instance = Instance;
            this.Row = Row;
        }

        public TBinPathObj(string PackageId, TBinPath BinPath)
            : this(PackageId, BinPath.Root, BinPath.Form, BinPath.Attribute, BinPath.Instance, BinPath.Row)
        {
        }

        /// <summary>Reads the path from its string form ("root form instance node…"); throws when the package or the path is unknown.</summary>
        public TBinPathObj(string PackageId, string StringPath)
        {
            DomKnow Engine = GetEngine(PackageId);
            Path P = new Path(Engine, StringPath);
            Package = PackageId;
            Root = P.Root;
            Form = P.Form;
            Attribute = P.Attr;
            Instance = P.Inst;
            Row = P.Row;
        }

        static DomKnow GetEngine(string PackageId)
        {
            DomKnow Engine = EngineApi.GetEngine(PackageId);
            if (Engine == null)
                throw new InvalidOperationException("Delf package not loaded: " + PackageId);
            return Engine;
        }

        public TBinPath BinPath
        {
            get
            {
                TBinPath Result;
                Result.Root = Root;
                Result.Form = Form;
                Result.Attribute = Attribute;
                Result.Instance = Instance;
                Result.Row = Row;
                return Result;
            }
        }

        public Meta ToMeta()
        {
            return new Meta(Root, Form, Attribute, Instance, Row);
        }

        /// <summary>The path as text: "root form instance" and the node's path inside the form.</summary>
        public string ToStringPath()
        {
            return GetEngine(Package).GetPathByMeta(ToMeta());
        }

        /// <summary>The path of the node's child named AttributeName (in Result); false when it has none.</summary>
        public bool NewExtendWithAttribute(string AttributeName, out TBinPathObj Result)
        {
            Result = null;
            DomKnow Engine = EngineApi.GetEngine(Package);
            if (Engine == null || Form < 0 || Form >= Engine.subNode.Length)
                return false;
            foreach (Section Node in ((Form)Engine.subNode[Form]).node)
                if (Node.parent == Attribute && Node.name == AttributeName)
                {
                    Result = Clone();
                    Result.Attribute = Node.nodeNo;
                    return true;
                }
            return false;
        }

        public TBinPathObj Clone()
        {
            return new TBinPathObj(Package, Root, Form, Attribute, Instance, Row);
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
