namespace MvUtilsUnit
{
    public partial class TMvUtil
    {
        /// <summary>A single space: the text of a grid cell that is to count as filled in but show nothing.</summary>
        public const string SpaceStr = " ";
    }
}
