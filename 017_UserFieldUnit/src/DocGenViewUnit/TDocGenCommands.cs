using System;
using Borland.Delphi;
using TreeNodeDataUnit;
using TreeNodeHeadFootGroupDataUnit;
using TreeNodeWpToolDataUnit;

namespace DocGenViewUnit
{
    /// <summary>
    /// The commands on the template a TDocGenView shows (the program's command objects ask whether each can run and run it).
    /// </summary>
    [TUnitName("DocGenViewUnit")]
    public class TDocGenCommands
    {
        readonly TDocGenView FView;

        public TDocGenCommands(TDocGenView aView)
        {
            FView = aView;
        }

        /// <summary>True while a template is shown and it has no header/footer group yet.</summary>
        public bool CanAddHeadFootGroup()
        {
            return FView.FModel != null && TTreeNodeHeadFootGroupData.Find(Root()) == null;
        }

        /// <summary>
        /// Adds the template's header/footer group (an empty header and footer text node) below its root; the template's
        /// tree is changed. Nothing when it cannot be added.
        /// </summary>
        public void AddHeadFootGroup()
        {
            if (!CanAddHeadFootGroup())
                return;
            TTreeNodeData Group = Root().AddChild(new TTreeNodeHeadFootGroupData(NewId()));
            Group.AddChild(new TTreeNodeWpToolData(NewId()));
            Group.AddChild(new TTreeNodeWpToolData(NewId()));
            Group.NotifyNodeModified();
            Root().NotifyNodeModified();
        }

        TTreeNodeData Root()
        {
            return (TTreeNodeData)FView.FModel.DGDStream.RootTreeNodeData;
        }

        static string NewId()
        {
            return Guid.NewGuid().ToString("B").ToUpperInvariant();
        }
    }
}
