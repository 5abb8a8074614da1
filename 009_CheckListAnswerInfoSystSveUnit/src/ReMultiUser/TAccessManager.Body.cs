using System.Collections.Generic;

namespace ReMultiUser
{
    /// <summary>
    /// Who may work with what in a shared document: whether the document is shared between users, and its access items
    /// (a word-processor document and the like, by its unique id).
    /// </summary>
    public partial class TAccessManager
    {
        public partial class fa
        {
            public static fa brp;
        }

        readonly List<TAccessItem> FItems = new List<TAccessItem>();

        /// <summary>Whether the document is shared between users; a document is not until it is made a shared one.</summary>
        public bool Shared { get; set; }

        public bool FileShared()
        {
            return Shared;
        }

        public int Count
        {
            get { return FItems.Count; }
        }

        public TAccessItem get_Items(int Index)
        {
            return FItems[Index];
        }

        /// <summary>Gives the user access to the topic.</summary>
        public TAccessItem Add(string ATopicName, string ATopicGuid, string AUserName, string AUserGuid)
        {
            TAccessItem Result = new TAccessItem(this, ATopicName, ATopicGuid, AUserName, AUserGuid);
            FItems.Add(Result);
            return Result;
        }

        public virtual void Dispose()
        {
            FItems.Clear();
        }
    }
}
