// Stand-in for Borland.Vcl's TCheckListBox (CheckLst): a list box whose items can be checked, some shown as headers.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCheckListBox : TCustomListBox
    {
        // The state of the item at an index, kept with the item's text and object so that a state
        // set before the list was refilled does not carry over to another item.
        readonly Dictionary<int, Tuple<string, object, bool, bool>> FStates = new Dictionary<int, Tuple<string, object, bool, bool>>();

        public TCheckListBox(Component AOwner) : base(AOwner) { }

        Tuple<string, object, bool, bool> GetState(int Index)
        {
            if (Index < 0 || Index >= Items.Count)
                throw new ArgumentOutOfRangeException("Index");
            Tuple<string, object, bool, bool> S;
            if (FStates.TryGetValue(Index, out S) && S.Item1 == Items.get_Strings(Index) && ReferenceEquals(S.Item2, Items.get_Objects(Index)))
                return S;
            return Tuple.Create(Items.get_Strings(Index), Items.get_Objects(Index), false, false);
        }

        public bool get_Checked(int Index) { return GetState(Index).Item3; }

        public void set_Checked(int Index, bool Value)
        {
            Tuple<string, object, bool, bool> S = GetState(Index);
            FStates[Index] = Tuple.Create(S.Item1, S.Item2, Value, S.Item4);
        }

        public bool get_Header(int Index) { return GetState(Index).Item4; }

        public void set_Header(int Index, bool Value)
        {
            Tuple<string, object, bool, bool> S = GetState(Index);
            FStates[Index] = Tuple.Create(S.Item1, S.Item2, S.Item3, Value);
        }
    }
}
