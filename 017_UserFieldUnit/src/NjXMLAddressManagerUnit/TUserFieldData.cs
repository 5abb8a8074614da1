/*
 * Holds one user field: display text, an optional XML address, a format string and a label flag.
 * Clear resets all four fields, and Assign copies another instance's values. Clear, Dispose and
 * Assign from a source without an address all free the address and leave it null.
 */
using System;

namespace NjXMLAddressManagerUnit
{
  [global::Borland.Delphi.TUnitNameAttribute("NjXMLAddressManagerUnit")]
  public class TUserFieldData : System.IDisposable
  {
    public string DisplayText;
    /// <summary>
    /// May be null; every path that drops it frees it first with FreeAndNil.
    /// </summary>
    public TXMLAddress Address;
    public string FieldFormat;
    public bool TreatAsLabel;
    protected internal bool Disposed_;
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        // FreeAndNil takes a ref object, so the field goes through a local that is freed and
        // nulled, and the null is then written back into Address.
        object address = Address;
        global::Borland.Vcl.Units.SysUtils.FreeAndNil(ref address);
        Address = address as TXMLAddress;
        Disposed_ = true;
      }
    }

    public void Clear()
    {
      DisplayText = "";
      object address = Address;
      global::Borland.Vcl.Units.SysUtils.FreeAndNil(ref address);
      Address = address as TXMLAddress;
      FieldFormat = "";
      TreatAsLabel = false;
    }

    /// <summary>
    /// Source must not be null, or reading Source.DisplayText throws. The address is rebuilt from
    /// Source.Address.ToString(), either as a new TXMLAddress or by reparsing the existing one, so
    /// this instance keeps its own address object rather than taking the source's reference.
    /// </summary>
    public void Assign(TUserFieldData Source)
    {
      DisplayText = Source.DisplayText;
      if (Source.Address != null)
      {
        if (Address == null)
        {
          Address = new TXMLAddress(Source.Address.ToString());
        }
        else
        {
          Address.ParseDescription(Source.Address.ToString());
        }
      }
      else
      {
        object address = Address;
        global::Borland.Vcl.Units.SysUtils.FreeAndNil(ref address);
        Address = address as TXMLAddress;
      }
      FieldFormat = Source.FieldFormat;
      TreatAsLabel = Source.TreatAsLabel;
    }

    public void Free()
    {
      global::Borland.Delphi.TObjectHelper.Free(this);
    }

    public global::Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
    {
      return global::Borland.Delphi.TObjectHelper.ClassType(this);
    }

    public object FieldAddress([global::System.Runtime.InteropServices.InAttribute]string AName)
    {
      return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    static TUserFieldData()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::NjXMLAddressManagerUnit.Units.NjXMLAddressManagerUnit).TypeHandle);
    }

    public TUserFieldData()
    {
    }
  }

}
