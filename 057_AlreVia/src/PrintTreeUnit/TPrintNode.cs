using System;
using Borland.Delphi;
using Borland.Vcl;

namespace PrintTreeUnit
{
    /// <summary>
    /// A node of the print dialog's tree: something the user can print (NumberOfPrintOuts copies, none to
    /// leave it out) with the nodes under it. Printing a node prints the nodes under it in order; a node with
    /// its own report prints it in its override.
    /// </summary>
    [TUnitName("PrintTreeUnit")]
    public partial class TPrintNode : IDisposable
    {
        internal string FCaption;
        internal bool FIsHeadline;
        internal int FNumberOfPrintOuts;
        internal string FPrintNodeId = "";
        protected internal string FSettingsString = "";
        internal TPrintNode FParentNode;
        internal readonly TObjectList FNodes = new TObjectList(true);
        protected internal bool Disposed_;

        public TPrintNode(string aCaption, bool aIsHeadline, int aNumberOfPrintOuts = 1)
        {
            FCaption = aCaption;
            FIsHeadline = aIsHeadline;
            FNumberOfPrintOuts = aNumberOfPrintOuts;
        }

        public string Caption
        {
            get { return FCaption; }
        }

        /// <summary>How many copies Print makes of the node's own report (0: the node is not printed).</summary>
        public int NumberOfPrintOuts
        {
            get { return FNumberOfPrintOuts; }
            set { FNumberOfPrintOuts = value; }
        }

        public string PrintNodeId
        {
            get { return FPrintNodeId; }
            set { FPrintNodeId = value; }
        }

        public TPrintNode ParentNode
        {
            get { return FParentNode; }
        }

        public int Count
        {
            get { return FNodes.Count; }
        }

        public object get_Items(int Index)
        {
            return FNodes.get_Items(Index);
        }

        /// <summary>Puts the node under this one (the tree owns and frees it).</summary>
        public int Add(TPrintNode Node)
        {
            Node.FParentNode = this;
            return FNodes.Add(Node);
        }

        public TPrintNode GetTopMostNode()
        {
            TPrintNode Node = this;
            while (Node.FParentNode != null)
                Node = Node.FParentNode;
            return Node;
        }

        public virtual bool HasSettingsDialog()
        {
            return false;
        }

        public virtual bool OpenSettingsDialog()
        {
            return false;
        }

        /// <summary>Prints the nodes under this one, in order, each as it prints itself.</summary>
        public virtual void Print(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, bool aPreview)
        {
            for (int I = 0; I < FNodes.Count; I++)
                ((TPrintNode)FNodes.get_Items(I)).Print(ReportGeneratorManager, aPreview);
        }

        public void Free()
        {
            Dispose();
        }

        /// <summary>The destructor: a descendant frees its own objects, then calls the inherited one.</summary>
        public virtual void Destroy()
        {
            FNodes.Free();
        }

        public void Dispose()
        {
            Destroy();
        }
    }
}
