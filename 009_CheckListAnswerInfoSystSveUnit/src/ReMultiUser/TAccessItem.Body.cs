namespace ReMultiUser
{
    /// <summary>
    /// One thing of a shared document (a topic: a word-processor document and the like, by its unique id) and the user
    /// given access to it.
    /// </summary>
    public partial class TAccessItem
    {
        public partial class ez
        {
            public static ez bro;
        }

        public TAccessItem(TAccessManager AOwner, string ATopicName, string ATopicGuid, string AUserName, string AUserGuid)
        {
            Owner = AOwner;
            TopicName = ATopicName;
            TopicGuid = ATopicGuid;
            UserName = AUserName;
            UserGuid = AUserGuid;
        }

        public TAccessManager Owner { get; }

        public string TopicName { get; }

        public string TopicGuid { get; }

        public string UserName { get; }

        public string UserGuid { get; }

        public virtual void Dispose()
        {
        }
    }
}
