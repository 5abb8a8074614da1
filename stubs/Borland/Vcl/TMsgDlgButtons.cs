// Stand-in for Borland.Vcl's TMsgDlgButtons (Dialogs unit): a set of TMsgDlgButton, bit n for the button of ordinal n.
using System;

namespace Borland.Vcl
{
    [Flags]
    public enum TMsgDlgButtons
    {
        mbYes = 1 << (int)TMsgDlgButton.mbYes, mbNo = 1 << (int)TMsgDlgButton.mbNo, mbOK = 1 << (int)TMsgDlgButton.mbOK, mbCancel = 1 << (int)TMsgDlgButton.mbCancel,
        mbAbort = 1 << (int)TMsgDlgButton.mbAbort, mbRetry = 1 << (int)TMsgDlgButton.mbRetry, mbIgnore = 1 << (int)TMsgDlgButton.mbIgnore, mbAll = 1 << (int)TMsgDlgButton.mbAll,
        mbNoToAll = 1 << (int)TMsgDlgButton.mbNoToAll, mbYesToAll = 1 << (int)TMsgDlgButton.mbYesToAll, mbHelp = 1 << (int)TMsgDlgButton.mbHelp
    }
}
