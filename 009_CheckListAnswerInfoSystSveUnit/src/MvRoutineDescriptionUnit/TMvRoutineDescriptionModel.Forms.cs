namespace MvRoutineDescriptionUnit
{
    public partial class TMvRoutineDescriptionModel
    {
        /// <summary>The routine description forms the file holds, in the order of its navigation tree.</summary>
        public static MvCompanyDescriptionUnit.ISortedFormMdGroupList GetGroupSortedFormList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return new MvCompanyDescriptionUnit.TSortedFormMdGroupList(AppStorageUnit, typeof(TMvRoutineDescriptionModel));
        }
    }
}
