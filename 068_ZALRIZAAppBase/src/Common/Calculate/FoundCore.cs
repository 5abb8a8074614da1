/*
 * Wraps an IFound and exposes its Childs list as IFoundItems, read through to the found object on
 * every access.
 */
using System.Collections.Generic;

namespace ZALRIZA.AppBase.Common.Calculate
{
    public class FoundCore
    {
        public IFound Found { get; private set; }
        public List<IFoundItem> IFoundItems => Found.Childs;
        public FoundCore(IFound t) {
            Found = t;
        }
    }
}
