using System;
using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;
using DocumentGeneratorTypes;
using NjXMLPictureManagerUnit;

namespace TreeNodeDataUnit
{
    /// <summary>
    /// A node of a document generator template's tree (DGD stream): its id (a GUID string), the version it was last
    /// changed in, and its child nodes. Merges record a node's old version and write it back by id
    /// (TDgdMergeFileResult.RestoreVersions); exports look content nodes up by their fixed ids.
    /// </summary>
    [TUnitName("TreeNodeDataUnit")]
    public partial class TTreeNodeData
    {
        internal string FId;
        internal string FVersion = "";
        internal readonly List<TTreeNodeData> FChildren = new List<TTreeNodeData>();
        internal TTreeNodeData FParent;
        internal TXMLPageBounds? FPageBounds;
        internal bool FModified;
        internal IXMLNode FNodeElement;
        internal readonly List<TNotifyEvent> FObservers = new List<TNotifyEvent>();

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
            aChild.FParent = this;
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
        /// The node's content as an XML element (a text's or a table's), which the node frames hand to their views.
        /// </summary>
        public IXMLNode NodeElement
        {
            get { return FNodeElement; }
            set { FNodeElement = value; }
        }

        /// <summary>
        /// A new manager with the node's pictures; the caller frees it. No code in the tree adds a picture to a node.
        /// </summary>
        public TNjXMLPictureManager GetPictureManager()
        {
            return new TNjXMLPictureManager();
        }

        /// <summary>
        /// The page this node starts (a page settings node); the nodes below it lie on it.
        /// </summary>
        public void SetPageBounds(TXMLPageBounds aBounds)
        {
            FPageBounds = aBounds;
        }

        /// <summary>
        /// The page the node lies on: its own, else that of the nearest node above it that sets one (all zero when none does).
        /// </summary>
        public TXMLPageBounds GetCurrentBounds()
        {
            for (TTreeNodeData node = this; node != null; node = node.FParent)
                if (node.FPageBounds.HasValue)
                    return node.FPageBounds.Value;
            return new TXMLPageBounds();
        }

        /// <summary>
        /// True once the node's content was changed by an editor (NotifyNodeModified).
        /// </summary>
        public bool Modified
        {
            get { return FModified; }
        }

        public void NotifyNodeModified()
        {
            FModified = true;
        }

        public void AddObserver(TNotifyEvent aObserver)
        {
            FObservers.Add(aObserver);
        }

        /// <summary>
        /// Tells the node's observers (the views that show it) that it changed.
        /// </summary>
        public void UpdateObservers()
        {
            foreach (TNotifyEvent observer in FObservers.ToArray())
                observer(this);
        }

        /// <summary>
        /// A copy of this node and the nodes below it, each of its own class (a text node's copy is a text node, as the
        /// frames that edit it take it): ids, versions, page bounds and content.
        /// </summary>
        public virtual TTreeNodeData CreateCopy()
        {
            TTreeNodeData copy = (TTreeNodeData)Activator.CreateInstance(GetType(), FId);
            copy.FVersion = FVersion;
            copy.FPageBounds = FPageBounds;
            copy.FNodeElement = FNodeElement?.CloneNode(true);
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
