/*
 * Wraps one XBRL-tagged value: the raw attribute string, the text content and two flags, plus an
 * AjText built from the same content for printing. GetAdjustedContent prepares numeric content for
 * output. The static helpers parse the comma-separated key=value attribute string into a
 * Hashtable, then either return the xbrltag value or rebuild selected keys as HTML attribute text.
 */
using System;
using System.Collections;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	public class AjXbrlField
	{
		public string xbrlAttr;
		private string content;
		private bool isNumeric;
		private bool isContinuedField;
		public AjText Text;

		public bool IsNumeric
		{
			get
			{
				return isNumeric;
			}
		}

		public bool IsContinuedField
		{
			get
			{
				return isContinuedField;
			}
		}

		public string Content
		{
			get
			{
				return content;
			}
		}

		public AjXbrlField(string xbrlAttribute, string content, bool isNumeric, bool isContinuedField, AjParagraph parent, AjFontTemplate parentFontTemplate, AjFontTemplate linkedFontTemplate )
		{
			// Text and Content both start from the same content string.
			this.Text = new AjText(parent, content, parentFontTemplate, linkedFontTemplate);
			this.xbrlAttr = xbrlAttribute;
			this.content = content;
			this.isNumeric = isNumeric;
			this.isContinuedField = isContinuedField;
		}
		
		//Note that the preceding minus char has to be saved for way after reading an xbrl document, and is therefore returned in a outparam
		public string GetAdjustedContent(out string signChar)
		{
			// Non-numeric content is returned unchanged, with signChar set to "".
			string toReturn = content;
			signChar = "";
			
			if (IsNumeric)
			{
				// Only a minus in the first position is split off. For example, "-1 234" (with a
				// no-break space) gives signChar "-" and returns "1 234" with a plain space.
				if (toReturn.IndexOf("-") == 0)
				{
					signChar = "-";
					toReturn = toReturn.Substring(1);
				}
				//Replace utf-8 nonbreaking with space
				toReturn = toReturn.Replace((char)160, (char)32);
			}
			return toReturn;
		}

		public static string getXbrlElementType (string xbrlAttr) 
		{
            System.Collections.Hashtable h = new System.Collections.Hashtable();
            string[] attrs = xbrlAttr.Split(',');
            foreach (string attr in attrs) 
            {
                // A pair must split into exactly two parts. An item with no '=' or with more than
                // one '=' is dropped, and a repeated key keeps its last value.
                string[] tmp = attr.Split('=');
                if (tmp.Length == 2) 
                    h[tmp[0]] = tmp[1];
            }
            // Returns null when no xbrltag pair is present.
            return ((string) h["xbrltag"]);
		}

        public static string getXbrlAttrAsHtml(string xbrlAttr, string continuationId, out string tagName, out string name) 
        {
            System.Collections.Hashtable h = new System.Collections.Hashtable();
            string[] attrs = xbrlAttr.Split(',');
            foreach (string attr in attrs) 
            {
                string[] tmp = attr.Split('=');
                if (tmp.Length == 2) 
                    h[tmp[0]] = tmp[1];
            }
            // Keys are appended in this fixed order, each with a leading space, whatever their
            // order in the input. Values are copied verbatim, so any quotes must already be in the
            // value; the EndsWith check below expects a trailing quote.
            string ret = string.Empty;
			tagName = (string) h["xbrltag"];
			name = (string) h["name"];

			if (name != null)
            {
				ret += (" name=" + name);
				if (name.Contains(":UnderskriftFastallelseintygDatum"))
				{
					ret += " id=\"ID_DATUM_UNDERTECKNANDE_FASTSTALLELSEINTYG\"";
				}
				if (name.EndsWith(":Arsstamma\"")) {
					ret += " id=\"ID_DATUM_ARSSTAMMA\"";
				}
			}
            string tmpValue = (string)h["id"];
            if (tmpValue != null) 
                ret += (" id=" + tmpValue);
            tmpValue = (string)h["contextRef"];
            if (tmpValue != null) 
                ret += (" contextRef=" + tmpValue);
            tmpValue = (string)h["decimals"];
            if (tmpValue != null) 
                ret += (" decimals=" +tmpValue);
            tmpValue = (string)h["scale"];
            if (tmpValue != null) 
                ret += (" scale=" + tmpValue);
            tmpValue = (string)h["format"];
            if (tmpValue != null) 
                ret += (" format=" + tmpValue);
            tmpValue = (string)h["unitRef"];
            if (tmpValue != null) 
                ret += (" unitRef=" + tmpValue);
            tmpValue = (string)h["sign"];
            if (tmpValue != null) 
                ret += (" sign=" + tmpValue);
            tmpValue = (string)h["tupleRef"];
            if (tmpValue != null) 
                ret += (" tupleRef=" + tmpValue);
            tmpValue = (string)h["order"];
            if (tmpValue != null) 
                ret += (" order=" + tmpValue);
            if(!String.IsNullOrEmpty(continuationId))
            {
                // Unlike the parsed values, the continuation id is quoted here.
                ret += String.Format(" continuedAt=\"{0}\"", continuationId);
            }

			return ret;
		}

	}


}
