using System;
using System.Collections.Generic;
using Borland.Delphi;

namespace TreeNodeDataUnit
{
    /// <summary>
    /// A node of a document generator template's tree (DGD stream): its id (a GUID string), the version it was last
    /// changed in, and its child nodes. Merges record a node's old version and write it back by id
    /// (TDgdMergeFileResult.RestoreVersions); exports look content nodes up by their fixed ids.
    /// </summary>
    [TUnitName("TreeNodeDataUnit")]
    public class TTreeNodeData
    {
        internal string FId;
        internal string FVersion = "";
        internal readonly List<TTreeNodeData> FChildren = new List<TTreeNodeData>();

        public TTreeNodeData(string aId)
        {
            FId = aId ?? "";
        }

        public string Id
        {
            get { return FId; }
        }

        public string Version
        {
            get { return FVersion; }
        }

        public void SetVersion(string aVersion)
        {
            FVersion = aVersion ?? "";
        }

        public TTreeNodeData AddChild(TTreeNodeData aChild)
        {
            FChildren.Add(aChild);
            return aChild;
        }

        /// <summary>
        /// This node or the first node below it (depth first) with the id; ids are GUID strings, compared without case.
        /// Null when no node has it.
        /// </summary>
        public TTreeNodeData FindNodeById(string aId)
        {
            if (string.Equals(FId, aId, StringComparison.OrdinalIgnoreCase))
                return this;
            foreach (TTreeNodeData child in FChildren)
            {
                TTreeNodeData found = child.FindNodeById(aId);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// A copy of this node and the nodes below it (ids and versions).
        /// </summary>
        public virtual TTreeNodeData CreateCopy()
        {
            TTreeNodeData copy = new TTreeNodeData(FId);
            copy.FVersion = FVersion;
            foreach (TTreeNodeData child in FChildren)
                copy.AddChild(child.CreateCopy());
            return copy;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
