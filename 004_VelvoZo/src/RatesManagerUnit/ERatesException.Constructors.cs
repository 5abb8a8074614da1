/*
 * Gives ERatesException the three standard exception constructors plus a nested factory, af, whose
 * overloads each build an instance through the matching constructor and return it as object.
 */
using System.Xml.Schema;using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Diagnostics;using Borland.Delphi;
using Borland.Vcl;
namespace RatesManagerUnit    {
[TUnitNameAttribute("RatesManagerUnit")]
public partial class ERatesException : Exception
{
  public ERatesException() : base() {}
  public ERatesException(string message) : base(message) {}
  public ERatesException(string message, Exception innerException) : base(message, innerException) {}
  [CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public class af : __na21253d601aa31a4612b438b
  {
    public static af cg;

    /// <summary>
    /// Stores ERatesException's type handle in the inherited FInstanceTypeHandle field.
    /// </summary>
    public af() : base() { FInstanceTypeHandle = typeof(ERatesException).TypeHandle; }
    static af() 
    {
      cg = new af();
      // Forces ERatesException's static constructor to run, if it has not yet, before the shared
      // instance is used.
      RuntimeHelpers.RunClassConstructor(typeof(ERatesException).TypeHandle);
    }

    /// <summary>
    /// Results are typed as object, so callers must cast them to ERatesException.
    /// </summary>
    public virtual object __n44d8890f883820620ec58307()
    {
      object result = new ERatesException();
      return result;
    }

    public virtual object __n44d8890f883820620ec58307(string message)
    {
      object result = new ERatesException(message);
      return result;
    }

    public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
    {
      object result = new ERatesException(message, innerException);
      return result;
    }
  }
}
}
