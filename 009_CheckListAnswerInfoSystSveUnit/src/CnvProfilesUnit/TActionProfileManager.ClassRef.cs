using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace CnvProfilesUnit
{
    public partial class TActionProfileManager
    {
        /// <summary>The class reference of TActionProfileManager (the update form names it also as oh).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTActionProfileManager : __na21253d601aa31a4612b438b
        {
            public static readonly MetaTActionProfileManager Instance = new MetaTActionProfileManager();

            public MetaTActionProfileManager()
            {
                FInstanceTypeHandle = typeof(TActionProfileManager).TypeHandle;
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class oh : MetaTActionProfileManager
        {
            public static readonly oh bxq = new oh();
        }

        /// <summary>
        /// Prepares the profile arrays of each conversion outcome. No part holds the profiles' steps, so each array is
        /// prepared empty.
        /// </summary>
        [TMethod(4u)]
        internal static void Initialize(MetaTActionProfileManager Self)
        {
            NO_Oppgj_Broken = new TActionProfile[0];
            NO_Regnsk_Broken = new TActionProfile[0];
            NO_Rs_Broken = new TActionProfile[0];
            NO_Oppgj_Cancel = new TActionProfile[0];
            NO_Regnsk_Cancel = new TActionProfile[0];
            NO_Rs_Cancel = new TActionProfile[0];
            NO_Oppgj_Complete = new TActionProfile[0];
            NO_Regnsk_Complete = new TActionProfile[0];
            NO_Rs_Complete = new TActionProfile[0];
        }
    }
}
