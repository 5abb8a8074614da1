/*
 * A plain data holder pairing an integer number with a string, with no behaviour of its own.
 */
using Borland.Delphi;

namespace DelfFormConnectionsUnit
{
  [TUnitName("DelfFormConnectionsUnit")]
  public class TPossibleConnection
  {
    public int EnclNo;
    public string PossibleForms;
  }
}
