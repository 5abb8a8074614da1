/*
 * Declares nine static TActionProfile arrays on the partial TActionProfileManager class, one for
 * each pairing of the prefixes Oppgj, Regnsk and Rs with Broken, Cancel and Complete; none has an
 * initializer, so each starts null.
 */
namespace CnvProfilesUnit {

    [Borland.Delphi.TUnitNameAttribute("CnvProfilesUnit")]
    public partial class TActionProfileManager {
        
        /// <summary>
        /// Being internal static, each array is shared by the whole assembly rather than per
        /// instance.
        /// </summary>
        internal static TActionProfile[] NO_Oppgj_Broken;
        
        internal static TActionProfile[] NO_Regnsk_Broken;
        
        internal static TActionProfile[] NO_Rs_Broken;
        
        internal static TActionProfile[] NO_Oppgj_Cancel;
        
        internal static TActionProfile[] NO_Regnsk_Cancel;
        
        internal static TActionProfile[] NO_Rs_Cancel;
        
        internal static TActionProfile[] NO_Oppgj_Complete;
        
        internal static TActionProfile[] NO_Regnsk_Complete;
        
        internal static TActionProfile[] NO_Rs_Complete;
    }
}
