using Borland.Delphi;

namespace AMNotifierUnit
{
    /// <summary>
    /// The accounts manager's change notifier, which the manager creates and hands to its accounts
    /// database; its observer members come with the manager.
    /// </summary>
    [TUnitName("AMNotifierUnit")]
    public class TAMNotifier
    {
    }
}
