/*
 * Declares two empty classes that derive from TUniqueTypeModifier, each attributed with AnsiChar
 * as its set element type.
 */
namespace CalcDialogUnit {
  [Borland.Delphi.TSetElementType(typeof(Borland.Delphi.AnsiChar))]
  public class BCDCharSet : Borland.Delphi.TUniqueTypeModifier {
    public BCDCharSet()
    {
    }
  }

  [Borland.Delphi.TSetElementType(typeof(Borland.Delphi.AnsiChar))]
  public class BCDOperSet : Borland.Delphi.TUniqueTypeModifier {
    public BCDOperSet()
    {
    }
  }
}
