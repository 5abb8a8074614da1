using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace PrintTreeUnit
{
    /// <summary>
    /// The print dialog's work on the tree: the group a node belongs to, the outline path its printout takes in an
    /// exported PDF, selecting (a node is selected when it makes at least one copy), the headlines left without
    /// printouts, and the selections kept in a file. The tree is enumerated by the nodes right under a node.
    /// </summary>
    public partial class TPrintNode : IEnumerable
    {
        internal string FGroupId = "";
        internal List<string> FOutlinePath = new List<string>();

        public TPrintNode() : this("", false)
        {
        }

        public TPrintNode(string aCaption) : this(aCaption, false)
        {
        }

        public TPrintNode(string aCaption, bool aIsHeadline, int aNumberOfPrintOuts, string aGroupId) : this(aCaption, aIsHeadline, aNumberOfPrintOuts)
        {
            FGroupId = aGroupId ?? "";
        }

        public TPrintNode(string aCaption, bool aIsHeadline, int aNumberOfPrintOuts, string aGroupId, string aPrintNodeId) : this(aCaption, aIsHeadline, aNumberOfPrintOuts, aGroupId)
        {
            FPrintNodeId = aPrintNodeId ?? "";
        }

        /// <summary>A node without caption whose list of nodes under it frees them or not (AOwnsObjects).</summary>
        public TPrintNode(bool AOwnsObjects) : this()
        {
            FNodes.OwnsObjects = AOwnsObjects;
        }

        public bool IsHeadline
        {
            get { return FIsHeadline; }
        }

        /// <summary>The group the node belongs to ("" for none).</summary>
        public string GroupId
        {
            get { return FGroupId; }
        }

        /// <summary>What the node's settings dialog has chosen, as the dialog shows it beside the caption.</summary>
        public string SettingsString
        {
            get { return FSettingsString; }
        }

        /// <summary>The bookmarks above the node's printout in an exported PDF (its headlines' captions, then its own).</summary>
        public List<string> OutlinePath
        {
            get { return FOutlinePath; }
            set { FOutlinePath = value ?? new List<string>(); }
        }

        public IEnumerator GetEnumerator()
        {
            return FNodes.GetEnumerator();
        }

        /// <summary>Whether Filter holds for this node or any node under it.</summary>
        public bool AnyNodeSatisfy(TNodeFilterFunction Filter)
        {
            if (Filter(this))
                return true;
            foreach (TPrintNode Node in this)
                if (Node.AnyNodeSatisfy(Filter))
                    return true;
            return false;
        }

        /// <summary>Whether any printout at or under this node is to be printed.</summary>
        public bool AnyPrintoutSelected()
        {
            return AnyNodeSatisfy(Node => !Node.FIsHeadline && Node.FNumberOfPrintOuts > 0);
        }

        /// <summary>Every printout at or under this node is printed NumberOfPrintOuts times (headlines print nothing themselves).</summary>
        public void SelectAll(int NumberOfPrintOuts)
        {
            if (!FIsHeadline)
                FNumberOfPrintOuts = NumberOfPrintOuts;
            foreach (TPrintNode Node in this)
                Node.SelectAll(NumberOfPrintOuts);
        }

        public void UnSelectAll()
        {
            SelectAll(0);
        }

        /// <summary>Takes away the headlines under this node that have no printout under them.</summary>
        public void RemoveEmptyHeadlines()
        {
            for (int I = FNodes.Count - 1; I >= 0; I--)
            {
                TPrintNode Node = (TPrintNode)FNodes.get_Items(I);
                Node.RemoveEmptyHeadlines();
                if (Node.FIsHeadline && Node.FNodes.Count == 0)
                    FNodes.Delete(I);
            }
        }

        /// <summary>The node's place in the tree: the captions from below the top node down to it, joined by "\".</summary>
        internal string NodePath()
        {
            return FParentNode == null ? "" : FParentNode.FParentNode == null ? FCaption : FParentNode.NodePath() + "\\" + FCaption;
        }

        void CollectSelections(List<string> Lines)
        {
            if (!FIsHeadline)
                Lines.Add(NodePath() + "\t" + FNumberOfPrintOuts);
            foreach (TPrintNode Node in this)
                Node.CollectSelections(Lines);
        }

        void ApplySelections(Dictionary<string, int> Selections)
        {
            int Count;
            if (!FIsHeadline)
                FNumberOfPrintOuts = Selections.TryGetValue(NodePath(), out Count) ? Count : 0;
            foreach (TPrintNode Node in this)
                Node.ApplySelections(Selections);
        }

        /// <summary>Writes how many copies each printout of the tree makes (a line for each: its place, a tab, the number).</summary>
        public void SaveSelectionAndSettings(string FileName)
        {
            List<string> Lines = new List<string>();
            CollectSelections(Lines);
            File.WriteAllLines(FileName, Lines.ToArray(), System.Text.Encoding.UTF8);
        }

        /// <summary>Selects the printouts as the file saved them; a printout the file does not name is not selected.</summary>
        public void LoadSelectionAndSettings(string FileName)
        {
            if (!File.Exists(FileName))
                return;
            Dictionary<string, int> Selections = new Dictionary<string, int>();
            foreach (string Line in File.ReadAllLines(FileName, System.Text.Encoding.UTF8))
            {
                int Tab = Line.LastIndexOf('\t');
                int Count;
                if (Tab > 0 && int.TryParse(Line.Substring(Tab + 1), out Count))
                    Selections[Line.Substring(0, Tab)] = Count;
            }
            ApplySelections(Selections);
        }
    }
}
