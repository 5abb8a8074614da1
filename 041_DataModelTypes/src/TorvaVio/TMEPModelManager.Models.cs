using System.Collections.Generic;
using DataModelTypes;

namespace TorvaVio
{
    /// <summary>
    /// The models a model manager holds, in the order they were inserted.
    /// </summary>
    public abstract partial class TMEPModelManager
    {
        internal readonly List<IMEPModel> FModels = new List<IMEPModel>();

        public int ModelsCount
        {
            get { return FModels.Count; }
        }
    }
}
