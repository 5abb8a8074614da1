using System.Collections.Generic;
using Borland.Delphi;

namespace ProgressDialog
{
    /// <summary>The processes of a progress dialog, run in the order they were added.</summary>
    [TUnitName("ProgressDialog")]
    public class TProcesses
    {
        internal readonly List<TProcess> FItems = new List<TProcess>();
        internal readonly TProgressDialog FDialog;

        public TProcesses(TProgressDialog Dialog)
        {
            FDialog = Dialog;
        }

        public int Count { get { return FItems.Count; } }

        public TProcess this[int Index] { get { return FItems[Index]; } }

        public TProcess Add()
        {
            return Add(TProcess.MetaClass.Instance);
        }

        /// <summary>Adds a process of the class ProcessClass stands for.</summary>
        public TProcess Add(TProcess.MetaClass ProcessClass)
        {
            TProcess Result = ProcessClass.Create(this);
            FItems.Add(Result);
            return Result;
        }

        public void Clear()
        {
            FItems.Clear();
        }
    }
}
