namespace MvCompanyDescriptionUnit
{
    public partial class TMvCompanyDescriptionModel
    {
        /// <summary>The company description forms the file holds, in the order of its navigation tree.</summary>
        public static ISortedFormMdGroupList GetGroupSortedFormList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return new TSortedFormMdGroupList(AppStorageUnit, typeof(TMvCompanyDescriptionModel));
        }
    }
}
