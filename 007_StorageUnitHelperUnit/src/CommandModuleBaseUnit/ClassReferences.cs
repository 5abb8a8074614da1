/*
 * Declares a static field that holds the command module base meta reference.
 */
namespace CommandModuleBaseUnit
{
  public partial class TCommandModuleBase
  {
    public partial class TCommandModuleBaseMeta
    {
      public static TCommandModuleBaseMeta CommandModuleBaseMeta;
    }
  }
}
