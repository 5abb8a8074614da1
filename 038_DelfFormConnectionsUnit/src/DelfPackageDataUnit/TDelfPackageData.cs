using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace DelfPackageDataUnit
{
    /// <summary>
    /// What the program knows of the forms of a root beside the engine, by form id (which node
    /// holds a form's enclosure number); one per root.
    /// </summary>
    [TUnitName("DelfPackageDataUnit")]
    public class TDelfPackageData
    {
        static readonly Dictionary<int, TDelfPackageData> FInstances = new Dictionary<int, TDelfPackageData>();
        readonly Dictionary<string, TDelfFormData> FForms = new Dictionary<string, TDelfFormData>();

        public static TDelfPackageData GetInstance(int RootId)
        {
            lock (FInstances)
            {
                TDelfPackageData Result;
                if (!FInstances.TryGetValue(RootId, out Result))
                    FInstances[RootId] = Result = new TDelfPackageData();
                return Result;
            }
        }

        /// <summary>The data of the form; null when none is known.</summary>
        public TDelfFormData GetFormData([In] string FormId)
        {
            TDelfFormData Result;
            FForms.TryGetValue(FormId ?? "", out Result);
            return Result;
        }

        public void SetFormData([In] string FormId, TDelfFormData Data)
        {
            FForms[FormId ?? ""] = Data;
        }
    }
}
