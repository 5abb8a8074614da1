using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Cyvevia.Engines.Delf.Base;

namespace DelfFieldsUnit
{
    /// <summary>The fields of a form, known by number: a field node is named "f" and its number ("f12").</summary>
    [TUnitName("DelfFieldsUnit")]
    public static class TDelfFields
    {
        /// <summary>The number of the field a string path goes through; -1 when it names no field.</summary>
        public static int GetFieldNoFromPath([In] string Path)
        {
            string[] Tokens = (Path ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The first three tokens are root, form and instance.
            for (int I = 3; I < Tokens.Length; I++)
            {
                int No;
                if (Tokens[I].Length > BArg.fieldPrefix.Length && Tokens[I].StartsWith(BArg.fieldPrefix, StringComparison.OrdinalIgnoreCase)
                    && int.TryParse(Tokens[I].Substring(BArg.fieldPrefix.Length), out No))
                    return No;
            }
            return -1;
        }
    }
}
