/*
 * Wraps SSN and date values in "<<" and ">>" markers and strips those markers off again; dates
 * with the Nothing or Undefined attribute become those fixed words.
 */
namespace Cyvevia.Engines.Delf.Base
{
  public class EncodedParser
  {
    public static string RemoveDateAndSsnSyntax(string value)
    {
      string str = value;
      if (str != null && str.IndexOf("<<", System.StringComparison.Ordinal) == 0)
      {
        // Trims two characters from each end without checking for a closing ">>", so "<<12>>"
        // gives "12".
        if (str.Length > 4)
          return str.Substring(2, str.Length - 4);
        // Other prefixed strings of length four or less stay unchanged.
        if (System.String.Equals(str, "<<>>"))
          str = System.String.Empty;
      }
      return str;
    }

    public static string Ssn(string value)
    {
      return "<<" + value + ">>";
    }

    public static string Date(string value, ValueAttributes attr)
    {
      switch (attr)
      {
        case ValueAttributes.None:
          return "<<" + value + ">>";
        case ValueAttributes.Nothing:
          return "Nothing";
        case ValueAttributes.Undefined:
          return "Undefined";
        // Any other attribute value encodes as an empty string.
        default:
          return System.String.Empty;
      }
    }
  }
}
