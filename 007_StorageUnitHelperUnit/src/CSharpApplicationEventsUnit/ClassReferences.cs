/*
 * Adds a stored idle event handler field and a static meta reference field to the application
 * events class.
 */
using Borland.Vcl;

namespace CSharpApplicationEventsUnit
{
  public partial class TCSharpApplicationEvents
  {
    internal TIdleEvent FOnIdle;

    public partial class TCSharpApplicationEventsMeta
    {
      public static TCSharpApplicationEventsMeta ApplicationEventsMeta;
    }
  }
}
