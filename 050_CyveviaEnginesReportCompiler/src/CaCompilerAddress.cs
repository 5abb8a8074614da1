/*
 * Resolves report field and section addresses of kind "CA" against a shared data API, and turns
 * the values it finds into typed values and formatted text. Each reader first uses getAddress to
 * serialize the first "addr" element of the address into an XML string. It then passes that
 * string, with the stored data provider id, to the static DataAPI, which must be assigned before
 * any instance is used. The type code from valueTypeCA steers both getFieldType and
 * getNumberFieldData. The format methods then apply output rules read from a format element and,
 * when an XbrlData is given, copy the raw value and its format into it.
 */
using System;
using System.IO;
using System.Xml;


namespace Cyvevia.Engines.ReportCompiler
{
    public class CaCompilerAddress:CompilerAddressInterface
    {
        /// <summary>
        /// Type codes returned by DataAPI.valueTypeCA; getFieldType maps each one to a compiler
        /// field type and throws on any code outside 0 to 5.
        /// </summary>
        public const int CaUnknownType = 0;
        /* boolean CA type constant */
        public const int CaBooleanType = 1;
        /* integer CA type constant */
        public const int CaIntegerType = 2;
        /* float CA type constant */
        public const int CaFloatType = 3;
        /* string CA type constant */
        public const int CaStringType = 4;
        /* date and time CA type constant */
        public const int CaDateTimeType = 5;
        /// <summary>
        /// Character 160 is the Unicode no-break space; formatNumberFieldData puts it in place of a
        /// plain space thousands separator so the digit groups stay joined.
        /// </summary>
        internal const char NO_BREAKING_SPACE = (char)160;
        /* DataAPI used to access the CA- tree */
        public static ICaDataAPI DataAPI;

        
        /* which work package the datas reside in */
        private long dataProviderId;

        /*
         * Constructor
         */

        public CaCompilerAddress(long dataProviderId)
        {
            // The id is passed unchanged as the first argument of every DataAPI call made through
            // this instance and through the lists it creates.
            this.dataProviderId = dataProviderId;
        }

        /*
         * Test if an address element contains a 'CA' kind interface reference
         */
        public bool isThisInterfaceAddress(XmlElement fldAddressElement)
        {
            // Only an exact, case-sensitive "CA" in the kind attribute matches; a missing
            // attribute reads as an empty string and gives false.
            return fldAddressElement.GetAttribute("kind").Equals("CA");
        }

        /*
         * Get a string containing the value of an address value
         */
        
        private string getAddress(XmlElement fldAddressElement)
        {
            // Only the first "addr" element among the descendants is used; any further ones are
            // ignored.
            var addrElements = fldAddressElement.GetElementsByTagName("addr");
            var addrElement = (XmlElement)addrElements.Item(0);
            try
            {
                // The element is imported into a new document of its own so it can be written out
                // alone, without its former parent.
                var adoc = new XmlDocument();
                try
                {
                    addrElement = (XmlElement)adoc.ImportNode(addrElement, true);
                    adoc.AppendChild(addrElement);
                }
                catch (Exception e)
                {
                    // A failure is not thrown here but returned as a message text, which the
                    // caller then passes to DataAPI as if it were an address.
                    return ("Error in CaCompilerAddress.getAddress:" + e.Message);
                }
                var stringWriter = new StringWriter();
                using (stringWriter)
                {
                    var xtw = new XmlTextWriter(stringWriter);
                    // The result is the element's XML markup as a string, and that whole string is
                    // the address key the DataAPI receives.
                    adoc.WriteTo(xtw);
                    return (stringWriter.ToString());
                }
            }
            catch (Exception e)
            {
                return ("Error in CaCompilerAddress.getAddress:" + e.Message);
            }
        }

        /*
         * Return type for element addressed
         */
        public CompilerFieldType getFieldType(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            string address;
            int type;

            // The type is asked for on every call; no address or type is cached between calls.
            address = getAddress(fldAddressElement);

            /* get type */
            type = DataAPI.valueTypeCA(dataProviderId, address);

            /* return depending on type */
            switch (type)
            {
                case CaUnknownType:
                    return (CompilerFieldType.typeUndefined());
                case CaBooleanType:
                    return (CompilerFieldType.typeBoolean());
                // Integer and float both become number, so the field type alone can't tell them
                // apart; getNumberFieldData asks for the exact kind again.
                case CaIntegerType:
                    return (CompilerFieldType.typeNumber());
                case CaFloatType:
                    return (CompilerFieldType.typeNumber());
                case CaStringType:
                    return (CompilerFieldType.typeString());
                case CaDateTimeType:
                    return (CompilerFieldType.typeDate());
                default:
                    // Codes beyond the six constants throw instead of falling back to undefined.
                    throw new Exception(String.Format("Unknown CA type: {0}", Convert.ToString(type)));
            }
        }

        /*
        * Returns a CompilerListInterface for the section addressed
        */
        public CompilerListInterface getListInterface(CompilerEnvironmentList envlist, XmlElement secLoopAddrElement)
        {
            string address = getAddress(secLoopAddrElement);
            // Building the list begins a section on the DataAPI at once, and CaInstanceList ends
            // that section only when its eol returns true.
            return new CaInstanceList(dataProviderId, address);
        }

        /*
        * Get numeric data from an address
        */
        public virtual double getNumberFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            string address;
            int type;
            double value;

            // The type is checked before reading, so a value of any other type, undefined
            // included, gives 0 instead of throwing.
            address = getAddress(fldAddressElement);

            /* get type */
            type = DataAPI.valueTypeCA(dataProviderId, address);

            /* read value depending on type */
            switch (type)
            {
                case CaFloatType:
                    value = DataAPI.valueAsFloatCA(dataProviderId, address);
                    break;
                case CaIntegerType:
                    value = DataAPI.valueAsIntegerCA(dataProviderId, address);
                    break;
                default:
                    value = 0f;
                    break;
            }
            return (value);
        }

        /*
        * Get string data from an address
        */
        public string getStringFieldData (CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            string address;
            string text;

            address = getAddress(fldAddressElement);

            text = DataAPI.valueAsStringCA(dataProviderId, address);
            // A null from the DataAPI becomes an empty string, which the empty function then
            // counts as no text.
            if (text != null)
            {
                return text;
            }
            return "";
        }

        /*
        * Get boolean data from an address
        */
        public bool getBooleanFieldData (CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            string address;
            bool value;

            address = getAddress(fldAddressElement);

            // No type check is made here; the result is whatever valueAsBooleanCA returns for the
            // address.
            value = DataAPI.valueAsBooleanCA(dataProviderId, address);
            return (value);
        }

        /*
        * Get date data from an address
        */
        public DateTime getDateFieldData (CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            string address;
            string text;
            int year, month, day;

            address = getAddress(fldAddressElement);

            text = DataAPI.valueAsDateTimeCA(dataProviderId, address);
            // Empty text means no date and yields the zero-tick DateTime that formatDateFieldData
            // and the empty function test for.
            if (text.Equals(""))
            {
                return (new DateTime(0));
            }

            /* get year */
            int pos = text.IndexOf('-');
            // The text is read as year-month-day with '-' separators: for YYYY-MM-DDThh:mm:ss the
            // year is taken before the first '-', the month before the next one, and the remaining
            // DDThh:mm:ss is cut at 'T', leaving DD.
            year = Int32.Parse(text.Substring(0, pos));
            text = text.Substring(pos + 1);

            /* get month */
            pos = text.IndexOf('-');
            month = Int32.Parse(text.Substring(0, pos));
            text = text.Substring(pos + 1);

            /* get day */
            pos = text.IndexOf('T');
            // Without a 'T' the whole remaining text is the day, so a plain YYYY-MM-DD also
            // parses.
            if (pos != -1)
            {
                text = text.Substring(0, pos);
            }
            day = Int32.Parse(text);

            // Any time part is discarded, so the result always has midnight as its time.
            return new DateTime(year, month, day);
        }

        /*
         * Get time data from an address
         */
        public DateTime getTimeFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            // Every call throws, so a CA address can't supply a value through this reader.
            throw new Exception("Time not supported by CA");
        }


        /*
         * Since CA data could not reference any base field we always return null
         */
        public CompilerBaseFieldInterface getBaseFieldData(CompilerEnvironmentList envlist,
            XmlElement fldAddressElement)
        {
            return null;
        }




        /*************************************************************************************
         * Methods used by the compiler; returns String depending on the format given
         */


        public string formatStringFieldData(CompilerEnvironmentList envlist, System.Xml.XmlElement fldAddressElement,
										   System.Xml.XmlElement fldFormatElement, XbrlData xbrlData)
        {
            // The text is passed through unchanged; the format element is not read.
            var text = getStringFieldData(envlist, fldAddressElement);
	        if (xbrlData != null) {
		        xbrlData.valueType = XbrlValueType.String;
		        xbrlData.strValue = text;
            }
		    return text;
        }


       public string formatBooleanFieldData(CompilerEnvironmentList envlist,
									    System.Xml.XmlElement fldAddressElement,
									    System.Xml.XmlElement fldFormatElement, XbrlData xbrlData)
        {
            var b = getBooleanFieldData(envlist, fldAddressElement);
	        if (xbrlData != null)
	        {
		        xbrlData.valueType = XbrlValueType.Bool;
		        xbrlData.boolValue = b;
	        }
	        // The output is the format element's true-text or false-text attribute, and a missing
	        // attribute yields an empty string; XbrlData still receives the raw boolean.
	        return fldFormatElement.GetAttribute(b ? "true-text" : "false-text");
        }

        public string formatNumberFieldData(CompilerEnvironmentList envlist, System.Xml.XmlElement fldAddressElement,
			System.Xml.XmlElement fldFormatElement, NumericDivider divider, XbrlData xbrlData)
        {
		    string decPoint;
		    bool switchSign, suppressZero;
		    double d;
		    int divideSymbol;
	        string address = getAddress(fldAddressElement);

		    // Check if have data (separate from zero check below)
		    if (!DataAPI.anythingInCA(dataProviderId, address, true)) {
				// A field with nothing stored gives empty output before any number is read, so
				// XbrlData is not filled either.
				return "";
		    }

		    d = getNumberFieldData(envlist, fldAddressElement);

		    // Use the global divider to modify the number
		    d = divider.UseDivider(fldFormatElement, d, out divideSymbol);

		    // Suppress zero value ("" as output value) only when show-zero is off
		    suppressZero = fldFormatElement.GetAttribute("show-zero").Equals("off") && System.Math.Abs(d) < 0.0001;
		    if (suppressZero) {
			    return "";
		    }

            string showThousands = fldFormatElement.GetAttribute("show-thousands");
            // Only a single plain space is swapped; any other separator text is used as given.
            if (showThousands.Equals(" "))
	            showThousands = System.Convert.ToString(NO_BREAKING_SPACE);
		    // A missing dec-separator yields an empty string here, which the next lines turn into
		    // ",".
		    decPoint = fldFormatElement.GetAttribute("dec-separator");
            // No dec separator should give a missing attribute value that we interpret as default comma value
            if (decPoint.Length == 0)
                decPoint = ",";
            // A missing min-dec or max-dec reads as 0; a present but non-numeric value makes
            // Int32.Parse further down throw.
            var sdecMin = fldFormatElement.GetAttribute("min-dec");
            if (sdecMin == string.Empty)
                sdecMin = "0";
			var smax = fldFormatElement.GetAttribute("max-dec");
		    if (smax == string.Empty)
				smax = "0";
            var schangeSign = fldFormatElement.GetAttribute("change-sign");
            switchSign = schangeSign.Equals("on");

		    if (xbrlData != null)
		    {
			    xbrlData.valueType = XbrlValueType.Numeric;
                // XbrlData gets the value with its sign already flipped when change-sign is on,
                // while formatDouble gets the unflipped value together with the flag.
                xbrlData.numValue = switchSign ? -d : d;
			    // The separators are passed by reference, so SetXbrlNumFormat can alter the values
			    // then used for the formatted text.
			    xbrlData.SetXbrlNumFormat(ref showThousands, ref decPoint);
			    // TryParse leaves decimals at 0 when max-dec is not a number.
			    Int32.TryParse(smax, out xbrlData.decimals);
			    // The scale is the symbol code the divider returned through its out parameter.
			    xbrlData.scale = divideSymbol;
		    }

            var smaxIfAny = fldFormatElement.GetAttribute("max-dec-if-any");
            var maxIfAny = smaxIfAny.Equals("on");
            
			// formatDouble receives the divided value, the min and max decimal counts and the
			// max-dec-if-any flag.
			var returnValue = FormatCompilerValues.formatDouble(d, showThousands, decPoint, Int32.Parse(sdecMin), Int32.Parse(smax), switchSign, maxIfAny);

		    return returnValue;
        }

        public virtual string formatDateFieldData(CompilerEnvironmentList envlist, System.Xml.XmlElement fldAddressElement,
				System.Xml.XmlElement fldFormatElement, XbrlData xbrlData)
        {
		    System.DateTime d;
		    string format;

		    d = getDateFieldData(envlist, fldAddressElement);

		    format = fldFormatElement.GetAttribute("format");
		    // Zero ticks is the no-date marker from getDateFieldData, so nothing is output and
		    // XbrlData is left untouched.
		    if (d.Ticks == 0L) {
			return "";
		    }

		    if (xbrlData != null)
		    {
			    xbrlData.valueType = XbrlValueType.Date;
			    xbrlData.dateValue = d;
			    xbrlData.SetXbrlDateFormat(format);
		    }

		    return FormatCompilerValues.formatDate(d, format);
        }

        public virtual string formatTimeFieldData(CompilerEnvironmentList envlist, System.Xml.XmlElement fldAddressElement,
				System.Xml.XmlElement fldFormatElement, XbrlData xbrlData)
        {
		
		    System.DateTime d;
		    string format;
		
		    // The value comes through the date reader, and the same zero-tick check gives empty
		    // output.
		    d = getDateFieldData(envlist, fldAddressElement);
		
		    format = fldFormatElement.GetAttribute("format");
		    if (d.Ticks == 0L) {
			return "";
		    }
		    return FormatCompilerValues.formatTime(d, format);
        }

    }
}
