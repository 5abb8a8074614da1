using Borland.Vcl.Units;
using MvModelUnit;

namespace MvNavigationTreeUnit
{
    /// <summary>
    /// A navigation tree item that runs a command of the program (named by CommandName, "ShowAccountBalanceView" ...)
    /// rather than opening a form.
    /// </summary>
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public partial class TCommandItemMd : TItemMd
    {
        internal string FCommandName = "";

        protected TCommandItemMd() : base()
        {
        }

        public TCommandItemMd(string Guid, string Caption, string CommandName) : base(Guid, Caption, TItemType.itCommand, TVisible.vsAlways)
        {
            FCommandName = CommandName ?? "";
        }

        public string CommandName
        {
            get { return FCommandName; }
        }

        protected internal override void WriteData(Borland.Vcl.IXMLNode Node, TWriteXmlParam Param)
        {
            base.WriteData(Node, Param);
            AppendTextNode(TMd.Meta.Instance, Node, "command", FCommandName);
        }

        protected internal override void ReadData(Borland.Vcl.IXMLNode Node, [System.Runtime.InteropServices.In] string FileVersion)
        {
            base.ReadData(Node, FileVersion);
            FCommandName = Text(Node, "command");
        }

        /// <summary>Runs the program's command named CommandName, through the commands the program registers (none: nothing).</summary>
        public override void Execute()
        {
            IProgramCommands Commands = (IProgramCommands)DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(IProgramCommands));
            if (Commands != null)
                Commands.ExecuteCommand(FCommandName);
        }

        /// <summary>
        /// The command item that runs CommandName (without case) in the storage unit's navigation tree; nil when none.
        /// </summary>
        public static TCommandItemMd FindItemMdFromCommandName(string CommandName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return AppStorageUnit == null ? null : Find(AppStorageUnit.GetTreeModel(false), CommandName);
        }

        static TCommandItemMd Find(TMd Root, string CommandName)
        {
            if (Root == null)
                return null;
            TCommandItemMd Item = Root as TCommandItemMd;
            if (Item != null && SysUtils.AnsiSameText(Item.FCommandName, CommandName))
                return Item;
            for (int I = 0; I < Root.ModelCount(); I++)
            {
                TCommandItemMd Found = Find(Root.GetModel(I), CommandName);
                if (Found != null)
                    return Found;
            }
            return null;
        }
    }
}
