using System;
using System.Collections.Generic;

namespace StorageTypes
{
    /// <summary>
    /// The metadata of a storage file: named text values (tags) kept in the file's index, the
    /// description among them. An unknown tag reads as "".
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public class TStorageMetaData
    {
        public const string DescriptionTag = "Description";

        internal readonly Dictionary<string, string> FValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal readonly List<string> FTags = new List<string>();

        public string this[string Tag]
        {
            get
            {
                string Result;
                if (!FValues.TryGetValue(Tag ?? "", out Result))
                    Result = "";
                return Result;
            }
            set
            {
                if (!FValues.ContainsKey(Tag))
                    FTags.Add(Tag);
                FValues[Tag] = value ?? "";
            }
        }

        public string Description
        {
            get { return this[DescriptionTag]; }
            set { this[DescriptionTag] = value; }
        }

        /// <summary>Takes all values of Source; tags Source lacks are dropped.</summary>
        public void Assign(TStorageMetaData Source)
        {
            FValues.Clear();
            FTags.Clear();
            foreach (string Tag in Source.FTags)
                this[Tag] = Source.FValues[Tag];
        }

        public void Free()
        {
        }
    }
}
