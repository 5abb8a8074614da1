namespace RiskFrameUnit
{
    public partial class TRisk_Frame
    {
        /// <summary>Whether a form of FormList holds an inherent risk marked as special risk that is connected to post Post.</summary>
        public static bool HasWorkpaperInherentSpecRisk(MvCompanyDescriptionUnit.ISortedFormMdGroupList FormList, string Post)
        {
            return GetRisksByRiskTypeStrList(null, ReTypes.TRiskTypes.rtInherentSpecRisk, FormList, Post, false).FormRiskCount > 0;
        }
    }
}
