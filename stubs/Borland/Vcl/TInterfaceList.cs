// Stand-in for Borland.Vcl's TInterfaceList (Classes unit): a list of interface references.
using System.Collections.Generic;

namespace Borland.Vcl
{
    public class TInterfaceList : IInterfaceList
    {
        /// <summary>
        /// A plain list, without the lock the VCL class takes on its TThreadList.
        /// </summary>
        readonly List<object> FList = new List<object>();

        public int Add(object Item)
        {
            FList.Add(Item);
            return FList.Count - 1;
        }

        public object Get(int Index) { return FList[Index]; }

        public int Remove(object Item)
        {
            int I = FList.IndexOf(Item);
            if (I >= 0)
                FList.RemoveAt(I);
            return I;
        }

        public void Clear() { FList.Clear(); }

        public int GetCount() { return FList.Count; }

        public int Count
        {
            get { return FList.Count; }
        }

        public object get_Items(int Index) { return FList[Index]; }
    }
}
