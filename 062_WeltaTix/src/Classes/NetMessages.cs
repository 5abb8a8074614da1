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

    public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action)
    {
      return MessageBox.Show(Text, Action, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes
        ? TAskMsgResult.amrYes
        : TAskMsgResult.amrNo;
    }
  }
}
