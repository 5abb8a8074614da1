using System.Windows;
using CYVEVIAMessagesUnit;
using CYVEVIAMessagesUnit.Interface;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;

namespace WeltaTix.Classes
{
  /// <summary>
  /// The .NET side's message boxes for the Delphi units (handed to TMEPMessages.SetInterface at start).
  /// </summary>
  public class NetMessages : IMEPMessages
  {
    public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details)
    {
      string message = string.IsNullOrEmpty(Details) ? Text : Text + "\n\n" + Details;
      MessageBox.Show(message, Caption, MessageBoxButton.OK,
        Kind == TErrMsgKind.emsgInfo ? MessageBoxImage.Information : MessageBoxImage.Error);
    }

    /// <summary>Shows the buttons asked for (Yes/No, OK, OK/Cancel, Yes/No/Cancel) and answers the one pressed.</summary>
    public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action)
    {
      MessageBoxButton button = Buttons == TAskMsgBtn.abOk ? MessageBoxButton.OK
        : Buttons == TAskMsgBtn.abOkCancel ? MessageBoxButton.OKCancel
        : Buttons == TAskMsgBtn.abYesNoCancel ? MessageBoxButton.YesNoCancel
        : MessageBoxButton.YesNo;
      switch (MessageBox.Show(Text, Action, button, MessageBoxImage.Question))
      {
        case MessageBoxResult.Yes: return TAskMsgResult.amrYes;
        case MessageBoxResult.No: return TAskMsgResult.amrNo;
        case MessageBoxResult.OK: return TAskMsgResult.mrOK;
        default: return TAskMsgResult.mrCancel;
      }
    }
  }
}
