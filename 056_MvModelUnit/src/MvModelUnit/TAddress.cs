using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace MvModelUnit
{
    /// <summary>
    /// A model address, "/root/years[1]/name": path elements split by '/', an element may end in
    /// a row index "[n]". Element names compare without regard to case.
    /// </summary>
    [TUnitName("MvModelUnit")]
    public class TAddress : IAddress
    {
        public enum TYesNo : byte { No, Yes }

        protected internal readonly List<string> FPath = new List<string>();

        public TAddress()
        {
        }

        public TAddress([In] string Address)
        {
            AddPath(Address);
        }

        public TAddress([In] string Address, [In] string SubPath, TYesNo Reserved)
        {
            AddPath(Address);
            AddPath(SubPath);
        }

        /// <summary>The third parameter's type under its compiled name (the audit report settings printout passes its default).</summary>
        public enum __nfe5fc5a67987b8b69b9e7ad3 : byte { No, Yes }

        public TAddress([In] string Address, [In] string SubPath, __nfe5fc5a67987b8b69b9e7ad3 Reserved)
            : this(Address, SubPath, TYesNo.No)
        {
        }

        static IEnumerable<string> Split(string PathStr)
        {
            foreach (string S in (PathStr ?? "").Split('/'))
                if (S.Length > 0)
                    yield return S;
        }

        public void AddPath(string PathStr)
        {
            FPath.AddRange(Split(PathStr));
        }

        public void AddFirstPathIndex(string PathStr)
        {
            FPath.InsertRange(0, Split(PathStr));
        }

        public void SetPath(string PathStr)
        {
            FPath.Clear();
            AddPath(PathStr);
        }

        public string GetAsString()
        {
            return "/" + string.Join("/", FPath.ToArray());
        }

        public string GetAddressPathIndex(int I)
        {
            return FPath[I];
        }

        public int PathIndexCount()
        {
            return FPath.Count;
        }

        public bool ChildOf(IAddress Parent)
        {
            return IsUnder(GetAsString(), Parent.GetAsString()) && Parent.PathIndexCount() < FPath.Count;
        }

        public IAddress GetOwnerAddress()
        {
            TAddress Result = new TAddress();
            for (int I = 0; I < FPath.Count - 1; I++)
                Result.FPath.Add(FPath[I]);
            return Result;
        }

        /// <summary>
        /// The row index of the last element, or -1 when it has none.
        /// </summary>
        public int GetRow()
        {
            if (FPath.Count == 0)
                return -1;
            string Name, Rest;
            SplitElement(FPath[FPath.Count - 1], out Name, out Rest);
            int Row;
            return ParseIndex(Rest, out Row) ? Row : -1;
        }

        /// <summary>
        /// Splits "sru[3]" into "sru" and "[3]".
        /// </summary>
        public static void SplitElement(string Element, out string Name, out string Rest)
        {
            int P = Element.IndexOf('[');
            Name = P < 0 ? Element : Element.Substring(0, P);
            Rest = P < 0 ? "" : Element.Substring(P);
        }

        public static bool ParseIndex(string IndexStr, out int Index)
        {
            Index = -1;
            return IndexStr != null && IndexStr.StartsWith("[") && IndexStr.EndsWith("]")
                && int.TryParse(IndexStr.Substring(1, IndexStr.Length - 2), NumberStyles.None, CultureInfo.InvariantCulture, out Index);
        }

        /// <summary>
        /// True when Address is Parent or lies below it; "/" or "" is above every address.
        /// </summary>
        public static bool IsUnder(string Address, string Parent)
        {
            Parent = (Parent ?? "").TrimEnd('/');
            if (Parent.Length == 0)
                return true;
            if (!Address.StartsWith(Parent, StringComparison.OrdinalIgnoreCase))
                return false;
            return Address.Length == Parent.Length || Address[Parent.Length] == '/' || Address[Parent.Length] == '[';
        }
    }
}
