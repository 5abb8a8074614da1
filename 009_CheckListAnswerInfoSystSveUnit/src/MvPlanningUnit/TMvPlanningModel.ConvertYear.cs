namespace MvPlanningUnit
{
    public partial class TMvPlanningModel
    {
        /// <summary>A new financial year: the planning is carried into the new year as it is (the user plans anew from it).</summary>
        public static void ConvertYear(MetaTMvPlanningModel Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
        }
    }
}
