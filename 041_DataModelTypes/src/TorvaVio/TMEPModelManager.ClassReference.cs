using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace TorvaVio
{
    public abstract partial class TMEPModelManager
    {
        /// <summary>The class reference of the model managers (a storage unit takes a manager's class in InsertModelManager).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public partial class TMEPModelManagerClass : TClass
        {
            public static TMEPModelManagerClass Instance = new TMEPModelManagerClass();

            public TMEPModelManagerClass()
            {
                FInstanceTypeHandle = typeof(TMEPModelManager).TypeHandle;
            }
        }
    }
}
