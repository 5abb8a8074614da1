/*
 * Treats each line of a string list as fields split by a separator, which is used as a tab when
 * FSeparator gives zero against the empty string. FindPos is the core: it scans with PosEx for the
 * start and length of a 0-based column and skips over a field that opens with QuoteChar until the
 * next QuoteChar. GetString and SetString read and replace one field through FindPos. Add and
 * Insert build a line from several values with Concat, and IndexOf and Find search one column of
 * every line.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace SeparatedStringList
{
  [TUnitName("SeparatedStringList")]
  public class TSeparatedStringList : TStringList
  {
    internal String FSeparator;

    internal int GetColCount(int Index)
    {
      int Result;
      int I;
      String S;
      Result = 1;
      S = get_Strings(Index);
      if (S != null && S.Length >= 1)
      {
        for (I = 1; I <= S.Length; I++)
        {
          if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(S, I, Separator != null ? Separator.Length : 0), Separator) == 0) Result++;
        }
      }
      return Result;
    }

    internal String GetLine(int Index)
    {
      String Result;
      Result = get_Strings(Index);
      return Result;
    }

    internal String GetSeparator()
    {
      String Result;
      Result = FSeparator;
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Result, "") == 0) Result = "\t";
      return Result;
    }

    internal String GetString(int Index, int Col)
    {
      String Result;
      int Start = default(int),
        Length = default(int);
      FindPos(Index, Col, ref Start, ref Length);
      Result = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(get_Strings(Index), Start, Length);
      // When QuoteChar is set, rfReplaceAll removes the text built from QuoteChar everywhere in
      // the field, including inside it, so callers get the value without quotes.
      if (QuoteChar != 0) Result = SysUtils.StringReplace(Result, Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(QuoteChar), "", TReplaceFlags.rfReplaceAll);
      return Result;
    }

    internal void SetString(int Index, int Col, [In]
    String Value)
    {
      int Start = default(int),
        Length = default(int);
      FindPos(Index, Col, ref Start, ref Length);
      String S;
      String V;
      S = get_Strings(Index);
      Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref S, Start, Length);
      V = Value;
      // A value containing the separator is wrapped in QuoteChar when QuoteChar is set, so FindPos
      // later skips the separator inside it.
      if (Borland.Delphi.Units.System.Pos(Separator, V) > 0 && QuoteChar != 0) V = Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(QuoteChar) + V + Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(QuoteChar);
      Borland.Delphi.Units.System.__n82cadd7a30a501b551c24b94(V, ref S, Start);
      set_Strings(Index, S);
    }

    internal void SetLine(int Index, [In]
    String Value)
    {
      set_Strings(Index, Value);
    }

    protected internal String Concat([In]
    params String[] S)
    {
      String Result;
      int I;
      Result = "";
      // Each value is preceded by Separator; values are not quoted here, and an empty or null
      // array gives the empty string.
      for (I = 0; I <= (S != null ? S.Length : 0) - 1; I++)
      {
        Result = Result + Separator + S[I];
      }
      Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref Result, 1, Separator != null ? Separator.Length : 0);
      return Result;
    }

    protected internal void FindPos(int Index, int Col, ref int Start, ref int Length)
    {
      int I,
        CCol;
      String S;
      S = get_Strings(Index);
      CCol = 0;
      Start = 1;
      I = 1;
      do
      {
        if (QuoteChar != 0 && I <= (S != null ? S.Length : 0) && S[I - 1] == QuoteChar)
        {
          while (I < (S != null ? S.Length : 0))
          {
            I++;
            if (S[I - 1] == QuoteChar) break;
          }
          I = StrUtils.PosEx(Separator, S, I);
        }
        else
        {
          I = StrUtils.PosEx(Separator, S, Start);
        }
        // PosEx returns 0 when no separator is found, so this makes the last field run to the end
        // of the line.
        if (I < Start) I = (S != null ? S.Length : 0) + 1;
        if (CCol == Col)
        {
          Length = I - Start;
          return;
        }
        I++;
        Start = I;
        CCol++;
      } while (Start <= (S != null ? S.Length : 0));
      // When Col is past the last column, Length is 0 and Start is left past the end of the line.
      Length = 0;
    }

    public int Add([In]
    params String[] S)
    {
      int Result;
      Result = base.Add(Concat(S));
      return Result;
    }

    public bool Find([In]
    string S,
      [In]
      int Col,
      ref int Index)
    {
      bool Result;
      Index = IndexOf(S, Col);
      Result = !(Index == -1);
      return Result;
    }

    /// <summary>
    /// Compares column Col of each line with AnsiSameText, so the match ignores case and sees
    /// values with quotes already removed. Returns the first matching line index, or -1 when there
    /// is none.
    /// </summary>
    public int IndexOf([In]
    string S,
      [In]
      int Col)
    {
      int Result;
      int I;
      for (I = 0; I <= Count - 1; I++)
      {
        if (SysUtils.AnsiSameText(S, get_Strings(I, Col)))
        {
          Result = I;
          return Result;
        }
      }
      Result = -1;
      return Result;
    }

    public void Insert(int Index,
      [In]
      params String[] S)
    {
      base.Insert(Index, Concat(S));
    }

    [IndexerName("ColCount")]
    [Browsable(false)]
    public int this[int Index]
    {
      get
      {
        int Result;
        Result = GetColCount(Index);
        return Result;
      }
    }

    public string get_Lines(int Index)
    {
      string Result;
      Result = GetLine(Index);
      return Result;
    }

    public void set_Lines(int Index,
      [In]
      String Value)
    {
      SetLine(Index, Value);
    }

    [Browsable(false)]
    public String Separator
    {
      get
      {
        String Result;
        Result = GetSeparator();
        return Result;
      }

      set
      {
        FSeparator = value;
      }
    }

    public string get_Strings(int Index,
      int Col)
    {
      string Result;
      Result = GetString(Index, Col);
      return Result;
    }

    public void set_Strings(int Index,
      int Col,
      [In]
      String Value)
    {
      SetString(Index, Col, Value);
    }

    static TSeparatedStringList()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SeparatedStringList.Units.SeparatedStringList).TypeHandle);
    }

    public TSeparatedStringList()
    {
    }
  }
}
