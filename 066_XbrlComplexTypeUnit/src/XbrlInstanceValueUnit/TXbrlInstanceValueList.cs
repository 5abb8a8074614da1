using Borland.Delphi;
using Borland.Vcl;
using XbrlPackageTypes;

namespace XbrlInstanceValueUnit
{
    /// <summary>
    /// The facts of an instance in the order added; the list owns them.
    /// </summary>
    [TUnitName("XbrlInstanceValueUnit")]
    public class TXbrlInstanceValueList : TObjectList
    {
        public TXbrlInstanceValueList() : base(true)
        {
        }

        public new TXbrlInstanceValue get_Items(int Index)
        {
            return (TXbrlInstanceValue)base.get_Items(Index);
        }

        /// <summary>
        /// The facts of one element in one context (and tuple) are one fact: the texts of an element whose values are joined
        /// go into the first, separated by a space; a fact whose value is the first's is dropped; facts whose values differ
        /// are reported, each such element once. True when no values differ.
        /// </summary>
        public bool CheckDuplicates(TXbrlHandleDuplicates aHandleDuplicates)
        {
            bool Result = true;
            for (int I = 0; I < Count; I++)
            {
                TXbrlInstanceValue First = get_Items(I);
                bool Reported = false;
                for (int J = Count - 1; J > I; J--)
                {
                    TXbrlInstanceValue Other = get_Items(J);
                    if (First.ExportElementSetting != Other.ExportElementSetting || First.ContextRef != Other.ContextRef || First.TupleRef != Other.TupleRef)
                        continue;
                    if (First.JoinDuplicates)
                    {
                        First.Value = First.Value + " " + Other.Value;
                        Delete(J);
                    }
                    else if (First.Value == Other.Value)
                        Delete(J);
                    else
                    {
                        Result = false;
                        if (!Reported)
                            CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, "XBRL-elementet " + First.ExportElementSetting.RefName + " har olika värden i " + First.ContextRef + ": \"" + First.Value + "\", \"" + Other.Value + "\".", "", "");
                        Reported = true;
                    }
                }
            }
            return Result;
        }
    }
}
