using System.Collections.Generic;
using System.Xml;
using Borland.Delphi;

namespace AptaTestTypesUnit
{
    /// <summary>
    /// A set of test questions: the program's standard ones (its AptaTestQuestions.xml, an apta-test-queries element with a
    /// query element for each) or those a document holds.
    /// </summary>
    [TUnitName("AptaTestTypesUnit")]
    public class TAptaTestQueries
    {
        private readonly List<TAptaTestQuery> FItems = new List<TAptaTestQuery>();

        public int Count
        {
            get { return FItems.Count; }
        }

        public TAptaTestQuery this[int Index]
        {
            get { return FItems[Index]; }
        }

        public void Add(TAptaTestQuery Query)
        {
            FItems.Add(Query);
        }

        /// <summary>Reads the questions of the file after those held.</summary>
        public void LoadFromFile(string FileName)
        {
            XmlDocument Document = new XmlDocument();
            Document.Load(FileName);
            foreach (XmlNode Node in Document.DocumentElement.ChildNodes)
                if (Node is XmlElement && Node.Name == "query")
                {
                    TAptaTestQuery Query = new TAptaTestQuery();
                    Query.Read((XmlElement)Node);
                    FItems.Add(Query);
                }
        }
    }
}
