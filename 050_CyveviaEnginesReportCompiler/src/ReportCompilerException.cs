/*
 * Exception for compile errors tied to an XML node. It records the message, the node's path from
 * the root and its attributes when built, and Message joins the three with blank lines between
 * them.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace Cyvevia.Engines.ReportCompiler
{
    [Serializable]
    class ReportCompilerException : Exception
    {
        private string orgMsg;
        private string path;
        private string attr;

        public override string Message
        {
            get
            {
                return orgMsg + "\r\n\r\n" + path + "\r\n\r\n" + attr;
            }
        }
        
        public ReportCompilerException(String orgMsg, XmlNode element)
        {
            this.orgMsg = orgMsg;
            this.path = getNodePath(element);
            this.attr = getNodeAttrs(element);
        }

        private string getNodeAttrs(XmlNode element)
        {
            string s = "";
            XmlNamedNodeMap nnm = element.Attributes;
            for (int i = 0; i < nnm.Count; i++)
            {
                // Each attribute becomes one line, e.g. id="x" gives [id:x] followed by a line
                // break.
                s += "[" + nnm.Item(i).Name + ":" + nnm.Item(i).Value + "]" + "\r\n";
            }
            return s;
        }

        private string getNodePath(XmlNode element)
        {
            string path = "";
            // Walks up through ParentNode, prepending each name, so element b inside a inside the
            // document gives [#document/a/b/].
            for (XmlNode tmp = element; tmp != null; tmp = tmp.ParentNode)
            {
                path = tmp.Name + "/" + path;
            }
            return "[" + path + "]";
        }

    }


}
