// Stand-in for Borland.Delphi's TException (Delphi's Exception class, System.Exception in .NET): its class reference.
namespace Borland.Delphi
{
    public static class TException
    {
        public static readonly TClass _typeinfo = new TClass(typeof(System.Exception).TypeHandle);
    }
}
