using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfTypesUnit;

namespace DelfAddressUnit
{
    /// <summary>
    /// The address of a node in a form instance of a loaded package (a page, a field, an endless
    /// section or one of their attributes): its binary path.
    /// </summary>
    [TUnitName("DelfAddressUnit")]
    public interface IDelfAddress
    {
        TBinPathObj BinPath { get; }

        /// <summary>The name of the node the address points at; empty for a form instance.</summary>
        string AttributeName { get; }

        int Instance { get; }

        /// <summary>The package (its id) the address lies in.</summary>
        string Package { get; }

        /// <summary>The root (the engine's document) of the form instance.</summary>
        int Root { get; }

        /// <summary>Whether Address points at the same node of the same form instance (and row).</summary>
        bool Equal(IDelfAddress Address);

        /// <summary>
        /// The address of the named attribute (child node) of this address's node; when there is
        /// none, null, or an exception when MustExist is set.
        /// </summary>
        IDelfAddress NewExtendWithAttribute([In] string AttributeName, bool MustExist);

        IDelfAddress Clone();
    }

    [TUnitName("DelfAddressUnit")]
    public static class TDelfAddressFactory
    {
        /// <summary>A new address on a copy of Address's path (nil for nil).</summary>
        public static IDelfAddress New(IDelfAddress Address)
        {
            return Address == null ? null : new TDelfAddress(Address.BinPath.Clone());
        }

        /// <summary>
        /// An address on BinPath; when its package, form instance or node does not exist, null, or
        /// an exception when MustExist is set.
        /// </summary>
        public static IDelfAddress New(TBinPathObj BinPath, bool MustExist)
        {
            if (BinPath == null || !Exists(BinPath))
                return Missing(MustExist, BinPath == null ? "(nil)" : BinPath.Package + " " + BinPath.Root + " " + BinPath.Form + " " + BinPath.Instance + " " + BinPath.Attribute);
            return new TDelfAddress(BinPath);
        }

        /// <summary>
        /// The address of a node of a form instance by its form id and names: page (e.g. "sid1"), group,
        /// endless section, field (e.g. "f12") and attribute, and the endless row (-1: none); empty
        /// names are left out, so all empty gives the form instance itself.
        /// </summary>
        public static IDelfAddress New([In] string Package, int Root, [In] string Form, int Instance, [In] string Page, [In] string Group, [In] string Endless, int Row, [In] string Field, [In] string Attribute, bool MustExist)
        {
            List<string> Names = new List<string>();
            foreach (string S in new[] { Page, Group, Endless, Field, Attribute })
                if (!string.IsNullOrEmpty(S))
                    Names.Add(S);
            return NewFromNames(Package, Root, Form, Instance, Names, Row, MustExist);
        }

        /// <summary>The address of an attribute of the form instance (Page -1) or of a page ("sid" + Page), or of a field's attribute on that page (Field >= 0: "f" + Field).</summary>
        public static IDelfAddress New([In] string Package, int Root, [In] string Form, int Instance, int Page, int Field, [In] string Attribute, bool MustExist)
        {
            return New(Package, Root, Form, Instance, Page >= 0 ? BArg.pagePrefix + Page : "", "", "", -1, Field >= 0 ? BArg.fieldPrefix + Field : "", Attribute, MustExist);
        }

        public static IDelfAddress New([In] string Package, int Root, [In] string Form, int Instance, int Page, [In] string Attribute, bool MustExist)
        {
            return New(Package, Root, Form, Instance, Page, -1, Attribute, MustExist);
        }

        // Each name is looked for below the node the one before it found, at any depth (so a field is
        // found on its page without naming the group or endless section it is in).
        static IDelfAddress NewFromNames(string Package, int Root, string Form, int Instance, List<string> Names, int Row, bool MustExist)
        {
            string What = Root + " " + DelfFormsUnit.TDelfForms.GetFormName(Form) + " " + Instance + " " + string.Join(" ", Names) + (Row >= 0 ? " row " + Row : "");
            DomKnow Engine = EngineApi.GetEngine(Package);
            if (Engine == null)
                return Missing(MustExist, What);
            int FormNo = Engine.getFormIndex(DelfFormsUnit.TDelfForms.GetFormName(Form));
            if (FormNo < 0)
                return Missing(MustExist, What);
            Form F = (Form)Engine.subNode[FormNo];
            int Node = -1;
            foreach (string Name in Names)
            {
                Node = FindBelow(F, Node, Name);
                if (Node < 0)
                    return Missing(MustExist, What);
            }
            return New(new TBinPathObj(Package, Root, FormNo, Node, Instance, Row), MustExist);
        }

        // The first node named Name (case ignored) below Ancestor (-1: the whole form), nearest first.
        static int FindBelow(Form F, int Ancestor, string Name)
        {
            List<int> Level = new List<int> { Ancestor };
            while (Level.Count > 0)
            {
                List<int> Next = new List<int>();
                foreach (Section N in F.node)
                    if (Level.Contains(N.parent))
                    {
                        if (string.Equals(N.name, Name, StringComparison.OrdinalIgnoreCase))
                            return N.nodeNo;
                        Next.Add(N.nodeNo);
                    }
                Level = Next;
            }
            return -1;
        }

        static IDelfAddress Missing(bool MustExist, string What)
        {
            if (MustExist)
                throw new InvalidOperationException("Delf address not found: " + What);
            return null;
        }

        internal static Form GetForm(TBinPathObj BinPath)
        {
            DomKnow Engine = EngineApi.GetEngine(BinPath.Package);
            if (Engine == null || BinPath.Form < 0 || BinPath.Form >= Engine.subNode.Length)
                return null;
            return (Form)Engine.subNode[BinPath.Form];
        }

        static bool Exists(TBinPathObj BinPath)
        {
            Form F = GetForm(BinPath);
            return F != null && F.hasInstance(BinPath.Root, BinPath.Instance) && BinPath.Attribute < F.node.Length;
        }

        internal class TDelfAddress : IDelfAddress
        {
            readonly TBinPathObj FBinPath;

            public TDelfAddress(TBinPathObj BinPath)
            {
                FBinPath = BinPath;
            }

            public TBinPathObj BinPath { get { return FBinPath; } }

            public string AttributeName
            {
                get
                {
                    Form F = GetForm(FBinPath);
                    return F != null && FBinPath.Attribute >= 0 && FBinPath.Attribute < F.node.Length ? F.node[FBinPath.Attribute].name : "";
                }
            }

            public int Instance { get { return FBinPath.Instance; } }

            public string Package { get { return FBinPath.Package; } }

            public int Root { get { return FBinPath.Root; } }

            public bool Equal(IDelfAddress Address)
            {
                if (Address == null)
                    return false;
                TBinPathObj P = Address.BinPath;
                return string.Equals(P.Package, FBinPath.Package, StringComparison.OrdinalIgnoreCase) && P.Root == FBinPath.Root
                    && P.Form == FBinPath.Form && P.Instance == FBinPath.Instance && P.Attribute == FBinPath.Attribute && P.Row == FBinPath.Row;
            }

            public IDelfAddress NewExtendWithAttribute(string AttributeName, bool MustExist)
            {
                Form F = GetForm(FBinPath);
                if (F != null)
                    foreach (Section Node in F.node)
                        if (Node.parent == FBinPath.Attribute && Node.name == AttributeName)
                        {
                            TBinPathObj P = FBinPath.Clone();
                            P.Attribute = Node.nodeNo;
                            return new TDelfAddress(P);
                        }
                return Missing(MustExist, FBinPath.Package + " " + FBinPath.Form + " " + FBinPath.Attribute + " " + AttributeName);
            }

            public IDelfAddress Clone()
            {
                return new TDelfAddress(FBinPath.Clone());
            }
        }
    }
}
