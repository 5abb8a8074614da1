/*
 * Tracks an XBRL tuple that may be split into pieces. A piece built with a start element reads its
 * scope data from that start element and shares its single output helper, so a writer pushed
 * through one piece can be popped through another. PushWriter installs a new helper and redirects
 * output; OldWriter and PopWriter use that helper until PopWriter clears it.
 */
using System.IO;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    public class AjXbrlTuple
    {
        private AjXbrlTuple startElement;
        private string scopeData;
        private AjOutputWriteHelper writeHelper;

        /// <summary>
        /// Both get and set act on the start element when there is one, which keeps one helper per
        /// tuple.
        /// </summary>
        private AjOutputWriteHelper WriteHelper
        {
            get
            {
                if (startElement != null)
                {
                    return startElement.writeHelper;
                }
                return writeHelper;
            }
            set
            {
                if (startElement == null)
                {
                    writeHelper = value;
                }
                else
                {
                    startElement.writeHelper = value;
                }
            }
        }

        public bool IsStartElement
        {
            get
            {
                return startElement == null;
            }
        }

        public string ScopeData
        {
            get
            {
                if (startElement != null)
                {
                    return startElement.scopeData;
                }
                return scopeData;
            }
        }

        public BinaryWriter OldWriter
        {
            get
            {
                return WriteHelper.OldWriter;
            }
        }

        public AjXbrlTuple(string scopeData, AjXbrlTuple startElement)
        {
            this.scopeData = scopeData;
            this.startElement = startElement;
        }

        public BinaryWriter PushWriter(BinaryWriter currentWriter)
        {
            // A second push before a pop replaces the helper and loses the writer saved by the
            // first push.
            WriteHelper = new AjOutputWriteHelper();
            return WriteHelper.PushWriter(currentWriter);
        }

        public BinaryWriter PopWriter(BinaryWriter currentWriter)
        {
            // Must follow a PushWriter on the same tuple; the helper is cleared so that a later
            // push starts fresh.
            AjOutputWriteHelper oh = WriteHelper;
            WriteHelper = null;

            return oh.PopWriter(currentWriter);
        }
    }
}
