using MvModelUnit;

namespace CompDataUnit
{
    /// <summary>
    /// How the posts of the audit programme are shown: a post (its model in the current year's programme, named by its
    /// id) carries the code it is shown with ("visual-post") and its name ("name").
    /// </summary>
    [Borland.Delphi.TUnitName("CompDataUnit")]
    public class TAccountConnections
    {
        public const string cVisualPost = "visual-post";
        public const string cName = "name";

        /// <summary>The code post Post is shown with; "" when the programme has no such post or it is not shown.</summary>
        public static string GetVisualPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post)
        {
            return PostText(AppStorageUnit, Post, cVisualPost);
        }

        /// <summary>The code post Post is shown with and its name, "B2 Inventories".</summary>
        public static string GetVisualPostAndName(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post)
        {
            string Name = PostText(AppStorageUnit, Post, cName);
            string VisualPost = GetVisualPost(AppStorageUnit, Post);
            return Name == "" ? VisualPost : VisualPost == "" ? Name : VisualPost + " " + Name;
        }

        static string PostText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, string Id)
        {
            TMd Posts = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
            TMd PostMd = Posts == null ? null : Posts.FindModel(Post, false);
            TStrMd Text = PostMd == null ? null : PostMd.FindModel(Id, false) as TStrMd;
            return Text == null || Text.Value == null ? "" : Text.Value;
        }
    }
}
