using System.Collections.Generic;

namespace AptaSelectionTypesUnit
{
    /// <summary>
    /// A selection query an audit step holds (it selects the entries to test); its attributes name what belongs to it,
    /// "wp-guid" the word-processor template its reports are made from.
    /// </summary>
    [Borland.Delphi.TUnitName("AptaSelectionTypesUnit")]
    public class TAptaSelectionQuery
    {
        public readonly TAptaSelectionAttributes Attributes = new TAptaSelectionAttributes();
    }

    /// <summary>A selection query's attributes, by name; a name not set reads as empty.</summary>
    [Borland.Delphi.TUnitName("AptaSelectionTypesUnit")]
    public class TAptaSelectionAttributes
    {
        readonly Dictionary<string, string> FValues = new Dictionary<string, string>();

        public string get_Attribute(string Name)
        {
            string Result;
            return FValues.TryGetValue(Name, out Result) ? Result : "";
        }

        public void set_Attribute(string Name, string Value)
        {
            FValues[Name] = Value ?? "";
        }
    }

    /// <summary>The selection queries of an audit step, in order.</summary>
    [Borland.Delphi.TUnitName("AptaSelectionTypesUnit")]
    public class TAptaSelectionQueries
    {
        readonly List<TAptaSelectionQuery> FItems = new List<TAptaSelectionQuery>();

        public int Count
        {
            get { return FItems.Count; }
        }

        public TAptaSelectionQuery get_Items(int Index)
        {
            return FItems[Index];
        }

        public void Add(TAptaSelectionQuery Query)
        {
            FItems.Add(Query);
        }
    }
}
