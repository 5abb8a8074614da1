using System.Collections.Generic;
using Borland.Vcl;

namespace MvModelUnit
{
    /// <summary>
    /// A model's extenders: objects another unit hangs on a model (the files attached to a form ...), written with the
    /// model as "extender" elements (the extender's unique id in "id", its own data under it) and made again, when the
    /// model is read, by the factory registered for that id.
    /// </summary>
    public partial class TMd
    {
        static readonly Dictionary<string, IMvExtenderFactory> FExtenderFactories = new Dictionary<string, IMvExtenderFactory>();

        internal readonly List<IMvExtender> FExtenders = new List<IMvExtender>();

        internal const string ExtenderTag = "extender";

        public static void RegisterExtender(string UniqueId, IMvExtenderFactory Factory)
        {
            lock (FExtenderFactories)
                FExtenderFactories[UniqueId] = Factory;
        }

        /// <summary>The model's extender with the unique id; nil when it has none.</summary>
        public IMvExtender FindExtender(string UniqueId)
        {
            foreach (IMvExtender Extender in FExtenders)
                if (Extender.GetUniqueId() == UniqueId)
                    return Extender;
            return null;
        }

        public void AddExtender(IMvExtender Extender)
        {
            FExtenders.Add(Extender);
            Extender.Init(this);
        }

        internal void WriteExtenders(IXMLNode Node)
        {
            foreach (IMvExtender Extender in FExtenders)
            {
                IXMLNode ExtenderNode = Node.AddChild(ExtenderTag);
                ExtenderNode.SetAttribute("id", Extender.GetUniqueId());
                Extender.Save(ExtenderNode);
            }
        }

        /// <summary>Makes the extender an "extender" element holds; one whose id no factory is registered for is left out.</summary>
        internal void ReadExtender(IXMLNode Node)
        {
            IMvExtenderFactory Factory;
            lock (FExtenderFactories)
                if (!FExtenderFactories.TryGetValue(System.Convert.ToString(Node.GetAttribute("id")), out Factory))
                    return;
            IMvExtender Extender = Factory.New();
            AddExtender(Extender);
            Extender.Load(Node);
        }
    }
}
