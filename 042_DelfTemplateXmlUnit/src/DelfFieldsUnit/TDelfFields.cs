using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfTypesUnit;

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

        /// <summary>The address of the endless section that holds the node at Address (its row kept); null when there is none.</summary>
        public static IDelfAddress GetEndlessAddress(IDelfAddress Address)
        {
            Form F = TDelfAddressFactory.GetForm(Address.BinPath);
            if (F == null)
                return null;
            for (int P = Address.BinPath.Attribute; P >= 0; P = F.node[P].parent)
                if (F.node[P].tag == Group.TagEndless)
                {
                    TBinPathObj Path = Address.BinPath.Clone();
                    Path.Attribute = P;
                    return TDelfAddressFactory.New(Path, true);
                }
            return null;
        }

        /// <summary>Adds a row at the end of the endless section that holds the field at Address; false when it is in none.</summary>
        public static bool EndlessAdd(IDelfAddress Address)
        {
            IDelfAddress Endless = GetEndlessAddress(Address);
            IDelfAddress RowCount = Endless != null ? Endless.NewExtendWithAttribute(Form.RowCountName, false) : null;
            if (RowCount == null)
                return false;
            // The row count belongs to the table, not to a row.
            RowCount.BinPath.Row = -1;
            DelfAttributesUnit.TDelfAttributes.SetIntAttribute(RowCount, DelfAttributesUnit.TDelfAttributes.GetIntAttribute(RowCount) + 1);
            return true;
        }

        /// <summary>Inserts an empty row at Address's row of the endless section at Address (later rows move down); false when Address is no endless section or the row is past its end.</summary>
        public static bool EndlessInsert(IDelfAddress Address)
        {
            Form F = TDelfAddressFactory.GetForm(Address.BinPath);
            int Node = Address.BinPath.Attribute;
            if (F == null || Node < 0 || F.node[Node].tag != Group.TagEndless)
                return false;
            IDelfAddress RowCount = Address.NewExtendWithAttribute(Form.RowCountName, false);
            if (RowCount != null)
                RowCount.BinPath.Row = -1;
            if (RowCount == null || Address.BinPath.Row < 0 || Address.BinPath.Row > DelfAttributesUnit.TDelfAttributes.GetIntAttribute(RowCount))
                return false;
            F.insertRow(Address.BinPath.Root, Address.BinPath.Instance, Node, Address.BinPath.Row);
            Cyvevia.Engines.Delf.Api.EngineApi.GetEngine(Address.BinPath.Package).timestamp++;
            return true;
        }
    }
}
