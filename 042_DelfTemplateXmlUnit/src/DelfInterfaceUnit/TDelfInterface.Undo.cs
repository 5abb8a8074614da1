using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DelfInterfaceUnit
{
    public partial class TDelfInterface
    {
        readonly HashSet<string> FUndoRoots = new HashSet<string>();

        /// <summary>The point of the undo log a script marked (EnableUndo) to go back to.</summary>
        public DateTime DelfMarkedUndoTime;

        /// <summary>Starts the undo log of the package's root: the package is in undo state from now on.</summary>
        public void EnableUndo([In] string PackageId, int RootId)
        {
            FUndoRoots.Add(PackageId + "|" + RootId);
            SetDelfStates(PackageId, GetDelfStates(PackageId) | TDelfInterfaceStateSet.disDelfUndoState);
        }

        /// <summary>The present point of the root's undo log; MinValue when it keeps none.</summary>
        public DateTime GetUndoTime([In] string PackageId, int RootId)
        {
            return FUndoRoots.Contains(PackageId + "|" + RootId) ? DateTime.Now : DateTime.MinValue;
        }
    }
}
