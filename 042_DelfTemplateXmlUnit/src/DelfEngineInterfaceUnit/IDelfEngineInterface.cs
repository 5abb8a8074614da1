using System.Runtime.InteropServices;
using Borland.Delphi;
using DelfInterfaceUnit;
using DelfTypesUnit;

namespace DelfEngineInterfaceUnit
{
    /// <summary>
    /// The Delphi side's way into the form engine (TDelfInterface holds one): commands with their
    /// message (the answer comes back in the message; 0 when it was run), packages loaded from
    /// their model files, the debug log and the package states the engine keeps.
    /// </summary>
    [TUnitName("DelfEngineInterfaceUnit")]
    public interface IDelfEngineInterface
    {
        int ExecuteDcCommand(int Command, TBinMsgArgObj MsgObj);

        int ExecuteDcCommand(int Command, TStrToBinMsgArgObj MsgObj);

        bool AddPackage([In] string Name, [In] string ModelFilePath, bool Debug);

        void EnableLog(string Package, bool Value, string FileName);

        void StateChanged([In] string PackageId, TDelfInterfaceStateSet OldDelfStates, TDelfInterfaceStateSet NewDelfStates);

        TDelfInterfaceStateSet GetDelfStates([In] string PackageId);
    }
}
