using System.Collections.Generic;
using MvModelUnit;

namespace PostConnectionUnit
{
    /// <summary>
    /// The posts of the current year's audit programme, in its order, each checked when it stands in PostConnections
    /// (the comma list a routine or a risk keeps of the posts it is connected to); a listed post the programme does not
    /// hold follows them, checked.
    /// </summary>
    [Borland.Delphi.TUnitName("PostConnectionUnit")]
    public class TPostConnections : IPostConnections
    {
        readonly List<TPostConnection> FItems = new List<TPostConnection>();

        public TPostConnections(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string PostConnections)
        {
            Borland.Vcl.TStringList Connected = new Borland.Vcl.TStringList();
            Connected.CommaText = PostConnections ?? "";
            TMd PostList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
            for (int I = 0; PostList != null && I < PostList.ModelCount(); I++)
            {
                string Post = PostList.GetModel(I).Id;
                int Index = Connected.IndexOf(Post);
                FItems.Add(new TPostConnection(Post, Index >= 0));
                if (Index >= 0)
                    Connected.Delete(Index);
            }
            for (int I = 0; I < Connected.Count; I++)
                if (Connected.get_Strings(I) != "")
                    FItems.Add(new TPostConnection(Connected.get_Strings(I), true));
        }

        public int PostConnectionCount
        {
            get { return FItems.Count; }
        }

        public TPostConnection this[int Index]
        {
            get { return FItems[Index]; }
        }
    }
}
