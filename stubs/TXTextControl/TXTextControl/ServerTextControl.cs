// Stand-in for TX Text Control's ServerTextControl: a text control without a window, on the same document stand-in.
using System;

namespace TXTextControl
{
    public class ServerTextControl : IDisposable
    {
        private TextDocument FDocument;

        /// <summary>Makes the control's document; the other members need it.</summary>
        public bool Create()
        {
            FDocument = new TextDocument();
            return true;
        }

        private TextDocument Document
        {
            get
            {
                if (FDocument == null)
                    throw new InvalidOperationException("The ServerTextControl has not been created.");
                return FDocument;
            }
        }

        public ImageCollection Images { get { return Document.Images; } }

        public void Load(string FileName, StreamType StreamType)
        {
            Document.Load(FileName, StreamType);
        }

        public PageCollection GetPages()
        {
            return Document.GetPages();
        }

        public void Dispose()
        {
            FDocument = null;
        }
    }
}
