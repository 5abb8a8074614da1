// Stand-in for TX Text Control's SectionCollection: the document's sections.
using System;
using System.Collections;
using System.Collections.Generic;

namespace TXTextControl
{
    public class SectionCollection : ItemList<Section>
    {
        private readonly TextDocument FDocument;

        internal SectionCollection(TextDocument Document)
        {
            FDocument = Document;
            Items.Add(new Section(1, 1));
        }

        /// <summary>The section of the input position: the last one starting at or before it.</summary>
        public Section GetItem()
        {
            Section Result = Items[0];
            foreach (Section S in Items)
                if (S.Start <= FDocument.InputTextPosition + 1)
                    Result = S;
            return Result;
        }
    }
}
