using System.Collections.Generic;
using Borland.Delphi;

namespace WordProcessorAttributes
{
    /// <summary>
    /// What a program keeps with a word-processor document or a document generator template beside its content (the
    /// audit program's kind of document, its template, its year ...): one attribute of each kind, found by its id.
    /// </summary>
    [TUnitName("WordProcessorAttributes")]
    public interface IWordProcessorAttribute
    {
        /// <summary>The id the attribute is kept under (one attribute of each id on a document).</summary>
        string GetAttributeId();
    }

    /// <summary>A maker of the attributes of one kind (its members come in with the parts that call them).</summary>
    [TUnitName("WordProcessorAttributes")]
    public interface IWordProcessorAttributeCreator
    {
    }

    /// <summary>The attributes of one document or template, each under its id.</summary>
    [TUnitName("WordProcessorAttributes")]
    public class TWordProcessorAttributeList
    {
        readonly List<IWordProcessorAttribute> FItems = new List<IWordProcessorAttribute>();

        public int Count
        {
            get { return FItems.Count; }
        }

        /// <summary>The attribute kept under Id; nil when there is none.</summary>
        public IWordProcessorAttribute Find(string Id)
        {
            foreach (IWordProcessorAttribute Attribute in FItems)
                if (string.Equals(Attribute.GetAttributeId(), Id, System.StringComparison.OrdinalIgnoreCase))
                    return Attribute;
            return null;
        }

        /// <summary>Keeps Attribute, in the place of one of the same id.</summary>
        public void Add(IWordProcessorAttribute Attribute)
        {
            Delete(Attribute.GetAttributeId());
            FItems.Add(Attribute);
        }

        /// <summary>Drops the attribute kept under Id (nothing when there is none).</summary>
        public void Delete(string Id)
        {
            IWordProcessorAttribute Attribute = Find(Id);
            if (Attribute != null)
                FItems.Remove(Attribute);
        }
    }

    /// <summary>When a document was last changed (the attributes keep it).</summary>
    [TUnitName("WordProcessorAttributes")]
    public class TWordProcessorAttributeDate
    {
        public TDateTime DateTime;

        public void Assign(TWordProcessorAttributeDate Source)
        {
            DateTime = Source == null ? default(TDateTime) : Source.DateTime;
        }
    }
}
