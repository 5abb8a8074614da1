/*
 * Resolves field and loop addresses of kind "DC" and "DC_Long" against the data source behind the
 * static DataAPI. Every read goes the same way. getAddress copies the address element and fills in
 * its instance and row from the field, the enclosing loops in the environment list, or the
 * constructor defaults. addressToString then serializes the copy, and that XML text is passed to
 * DataAPI together with wpDataId. The format methods build on the typed readers, record the raw
 * value in the XbrlData when one is given, and hand the text to FormatCompilerValues.
 * setLoopInstances rewrites the two loop fields on every resolution, and getAddress reads them
 * straight after.
 */
using System;
using System.IO;
using System.Xml;

namespace Cyvevia.Engines.ReportCompiler
{
    public class DcCompileAddress : CompilerAddressInterface
    {
        /// <summary>
        /// Static and not assigned in this class; every data read and type lookup goes through it,
        /// so it has to be set before any of them.
        /// </summary>
        public static IDcDataAPI DataAPI;

        private long wpDataId;
        private int defRoot;
        private String defForm;
        private int defInstance;
        /// <summary>
        /// Current instance of a matching instance loop, or -1 when none applies; recomputed by
        /// setLoopInstances for each address being resolved.
        /// </summary>
        private int dcLoopInstance = -1;
        /// <summary>
        /// Current row of a matching endless loop, or -1; it is only used for fields whose row is
        /// "-1".
        /// </summary>
        private int dcLoopEndless = -1;

        public DcCompileAddress(int defRoot, String defForm, int defInstance, long wpDataId)
        {
            this.wpDataId = wpDataId;
            this.defRoot = defRoot;
            this.defForm = defForm;
            this.defInstance = defInstance;
        }

        public bool isThisInterfaceAddress(XmlElement fldAddressElement)
        {
            // GetAttribute returns "" for a missing attribute, so an address without a kind is not
            // claimed by this class.
            return fldAddressElement.GetAttribute("kind").Equals("DC") ||
                fldAddressElement.GetAttribute("kind").Equals("DC_Long");
        }

        private String addressToString(XmlElement element)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                // The element is imported into a fresh document so that only this element and its
                // descendants are written out.
                element = (XmlElement)doc.ImportNode(element, true);
                doc.AppendChild(element);
            }
            catch (Exception exc)
            {
                // A failed import returns this message instead of throwing, and
                // getAddressAsString's callers pass it on to DataAPI as the address text.
                return "Error in DcCompilerAddress.addressToString:" + exc.Message;
            }
            StringWriter textWriter = new StringWriter();
            using (textWriter)
            {
                // The StringWriter ends up holding the whole serialized element, which is returned
                // as the address string.
                var xmltextWriter = new XmlTextWriter(textWriter);
                doc.WriteTo(xmltextWriter);
                return textWriter.ToString();
            }
        }

        private String getAddressAsString(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            XmlElement element = getAddress(envlist, fldAddressElement);
            return addressToString(element);
        }

        /// <summary>
        /// Returns a copy of the address with the instance filled in, or null if a required
        /// attribute is missing or not numeric. For a loop row it rewrites the copy's "row"
        /// attribute, not the caller's.
        /// </summary>
        private XmlElement getAddress(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            // Must run first: it recomputes dcLoopInstance and dcLoopEndless for this address, and
            // the instance and row choices below depend on them.
            setLoopInstances(envlist, fldAddressElement);
            XmlDocument doc = new XmlDocument();
            XmlElement element = (XmlElement)doc.ImportNode(fldAddressElement, true);
            try
            {
                // Only "DC" addresses are adjusted, and a "DC_Long" copy comes back as it went in.
                // A missing kind, instance or row attribute makes Attributes[...] null, and the
                // resulting exception ends in the catch.
                if (fldAddressElement.Attributes["kind"].Value.Equals("DC"))
                {
                    // Instance priority is: an explicit instance on the field, then the enclosing
                    // instance loop's current instance, then the constructor default. E.g.
                    // instance "-1" inside an instance loop at 7 gives 7, while instance "3" gives
                    // 3 whatever loops are active.
                    int instance = defInstance;
                    string fieldInstance = fldAddressElement.Attributes["instance"].Value;
                    if (!fieldInstance.Equals("-1"))
                    {
                        instance = Convert.ToInt32(fieldInstance);
                    }
                    else
                    {
                        if (dcLoopInstance != -1)
                        {
                            instance = dcLoopInstance;
                        }
                    }
                    String field = fldAddressElement.Attributes["row"].Value;
                    // Row "-1" outside any endless loop keeps the row "-1" and only sets the
                    // instance.
                    if (field.Equals("-1") && dcLoopEndless == -1)
                    {
                        element.Attributes["instance"].Value = instance.ToString();
                    }
                    else
                    {
                        element.Attributes["instance"].Value = instance.ToString();
                        // Explicit rows are one-based and are shifted to zero-based, so "3"
                        // becomes "2". Row "-1" inside an endless loop takes the loop's current
                        // instance unchanged, so 4 stays 4.
                        element.Attributes["row"].Value = Convert.ToString(
                            field.Equals("-1") ? dcLoopEndless : Convert.ToInt32(field) - 1);
                    }
                }
                return element;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public CompilerFieldType getFieldType(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            try
            {
                // Any exception while resolving the address or asking DataAPI gives typeUndefined
                // instead of reaching the caller.
                return new CompilerFieldType(DataAPI.valueTypeDC(wpDataId, getAddressAsString(envlist, fldAddressElement)));
            }
            catch (Exception)
            {
                return CompilerFieldType.typeUndefined();
            }
        }

        public CompilerListInterface getListInterface(CompilerEnvironmentList envlist, XmlElement secLoopAddrElement)
        {
            // A "DC" section loop with field "-1" iterates the instances of a form, and any other
            // field value iterates the endless rows of one instance; other kinds give null.
            if (secLoopAddrElement.GetAttribute("kind").Equals("DC"))
            {
                if (secLoopAddrElement.GetAttribute("field").Equals("-1"))
                {
                    return createAndAddDcInstancesToList(envlist, secLoopAddrElement);
                }
                return createAndAddDcEndlessRowsToList(envlist, secLoopAddrElement);
            }

            return null;
        }
        private double getNumberFieldData_(CompilerEnvironmentList envlist, XmlElement fldAddressElement, out bool isEmptyValue)
        {
            String field = getAddressAsString(envlist, fldAddressElement);
            // isEmptyValue reports that the data source held no value; formatNumberFieldData turns
            // that into an empty string.
            return DataAPI.valueAsNumberDC(wpDataId, field, out isEmptyValue);
        }

        public double getNumberFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            // The empty flag is dropped here, so an empty field reads as whatever number DataAPI
            // returns for it.
            bool isEmptyValue = true;
            return getNumberFieldData_(envlist, fldAddressElement, out isEmptyValue);
        }

        public string getStringFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            String field = getAddressAsString(envlist, fldAddressElement);
            var val = DataAPI.valueAsStringDC(wpDataId, field);
            // A null from DataAPI becomes "", so callers always get a string.
            if (val != null)
            {
                return val;
            }
            return "";
        }

        public bool getBooleanFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            String field = getAddressAsString(envlist, fldAddressElement);
            return DataAPI.valueAsBooleanDC(wpDataId, field);
        }

        public DateTime getDateFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            String field = getAddressAsString(envlist, fldAddressElement);
            string dateStr = DataAPI.valueAsDateTimeDC(wpDataId, field);
            // DateTime.MinValue marks a missing date, and both date formatters test for it and
            // return "". Non-empty text is parsed with the current culture and throws if it is not
            // a date.
            if (dateStr != null && dateStr != string.Empty)
            {
                return DateTime.Parse(dateStr);
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        public DateTime getTimeFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            // Always throws; formatTimeFieldData reads its value through getDateFieldData instead.
            throw new NotImplementedException("Time field not supported by DC.");
        }

        public CompilerBaseFieldInterface getBaseFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            return null;
        }

        public string formatStringFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement,
            XmlElement fldFormatElement, XbrlData xbrlData)
        {
            string txtValue = getStringFieldData(envlist, fldAddressElement);
            if (xbrlData != null)
            {
                xbrlData.valueType = XbrlValueType.String;
                xbrlData.strValue = txtValue;
            }
            return txtValue;
        }

        public string formatBooleanFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement, XmlElement fldFormatElement, XbrlData xbrlData)
        {
            bool val = getBooleanFieldData(envlist, fldAddressElement);
            if (xbrlData != null)
            {
                xbrlData.valueType = XbrlValueType.Bool;
                xbrlData.boolValue = val;
            }
            // Renders the format's true-text or false-text attribute rather than the value itself;
            // a missing attribute gives "".
            return fldFormatElement.GetAttribute(val ? "true-text" : "false-text");
        }

        public String formatNumberFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement,
            XmlElement fldFormatElement, NumericDivider divider, XbrlData xbrlData)
        {
            bool isEmptyValue = true;
            double value = getNumberFieldData_(envlist, fldAddressElement, out isEmptyValue);
            // An empty value gives a blank result before any division happens or any XBRL data is
            // written.
            if (isEmptyValue) return "";

            int scale = 0;
            // Division comes before formatting, and its scale goes into the XBRL data; e.g.
            // 1234567 with a divider of 1000 becomes 1234.567 with scale 3.
            value = divider.UseDivider(fldFormatElement, value, out scale);
            if (xbrlData != null)
            {
                xbrlData.valueType = XbrlValueType.Numeric;
                xbrlData.numValue = value;
                xbrlData.scale = scale;
            }
            // When xbrlData is given, formatDouble overwrites its numValue with the divided value,
            // negated if the format's change-sign is "on".
            return FormatCompilerValues.formatDouble(value, fldFormatElement, xbrlData);
        }

        public String formatDateFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement,
            XmlElement fldFormatElement, XbrlData xbrlData)
        {
            DateTime date = getDateFieldData(envlist, fldAddressElement);

            if (date == DateTime.MinValue) return "";

            // The same format string drives both the display text and the XBRL date format.
            string format = fldFormatElement.GetAttribute("format");
            if (xbrlData != null)
            {
                xbrlData.valueType = XbrlValueType.Date;
                xbrlData.dateValue = date;
                xbrlData.SetXbrlDateFormat(format);
            }
            return FormatCompilerValues.formatDate(date, format);
        }

        public String formatTimeFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement,
            XmlElement fldFormatElement, XbrlData xbrldata)
        {
            // Time fields are read as dates. Only the hour, minute and second tokens of the format
            // are replaced, and no XBRL data is filled in.
            DateTime date = getDateFieldData(envlist, fldAddressElement);
            if (date == DateTime.MinValue) return "";
            string format = fldFormatElement.GetAttribute("format");
            return FormatCompilerValues.formatTime(date, format);
        }

        private void setLoopInstances(CompilerEnvironmentList envlist, XmlElement fldAddressElement)
        {
            // Only "DC" addresses look at loops. For other kinds the loop fields keep their
            // previous values, which getAddress does not read for those kinds.
            if (fldAddressElement.GetAttribute("kind").Equals("DC"))
            {
                // Reset before the scan so that a loop matched for an earlier address does not
                // carry over into this one.
                dcLoopInstance = -1;
                dcLoopEndless = -1;
                // Walks the environment list from the start, so when several loops on the same
                // form match, a later entry overwrites an earlier one.
                for (int index = 0; index < envlist.size(); index++)
                {
                    CompilerListInterface list = envlist.get_Renamed(index);
                    if (list is CompilerInstanceList)
                    {
                        CompilerInstanceList instList = (CompilerInstanceList)list;
                        // getForm substitutes the default form for an empty form attribute, so
                        // loops on the default form also match such fields.
                        if (instList.Form.Equals(getForm(fldAddressElement)))
                        {
                            if (instList.TypeOfLoop == CompilerInstanceList.ENDLESS_LOOP)
                            {
                                // An endless loop supplies only the row, and only to fields whose
                                // row is "-1". An instance loop supplies only the instance, and
                                // only to fields whose instance is "-1".
                                if (fldAddressElement.GetAttribute("row").Equals("-1"))
                                {
                                    dcLoopEndless = instList.CurrentInstance;
                                }
                            }
                            else if (instList.TypeOfLoop == CompilerInstanceList.INSTANCE_LOOP)
                            {
                                if (fldAddressElement.GetAttribute("instance").Equals("-1"))
                                {
                                    dcLoopInstance = instList.CurrentInstance;
                                }
                            }
                        }
                    }
                }
            }
        }

        private string getForm(XmlElement fldAddressElement)
        {
            // An empty form attribute falls back to the constructor's form. A missing attribute
            // throws, because Attributes["form"] is then null.
            string form = fldAddressElement.Attributes["form"].Value;
            if (form.Equals(""))
            {
                form = defForm;
            }
            return form;
        }

        private CompilerListInterface createAndAddDcInstancesToList(CompilerEnvironmentList envlist, XmlElement secLoopAddrElement)
        {
            string form = getForm(secLoopAddrElement);
            // The list is built with -1 as its instance argument, and the instances come from
            // DataAPI in the order it returns them.
            CompilerInstanceList list = new CompilerInstanceList(CompilerInstanceList.INSTANCE_LOOP, defRoot, form, -1);
            int[] instances = DataAPI.getFormInstancesDC(wpDataId, form);
            foreach (int i in instances)
            {
                list.addInstance(i);
            }
            return list;
        }

        private CompilerListInterface createAndAddDcEndlessRowsToList(CompilerEnvironmentList envlist, XmlElement secLoopAddrElement)
        {
            // The loop address is resolved first, so the loop's instance follows the same priority
            // as a field's, and the row count is requested for that resolved text.
            XmlElement address = getAddress(envlist, secLoopAddrElement);
            string form = getForm(secLoopAddrElement);
            // The last two arguments are 0 and the row count less one, e.g. 0 and 4 for five rows;
            // this fits the zero-based rows that getAddress writes for row "-1" fields.
            return new CompilerInstanceList(CompilerInstanceList.ENDLESS_LOOP, defRoot, form,
                Convert.ToInt32(address.Attributes["instance"].Value),
                0,
                DataAPI.getNumberOfEndlessRowsDC(wpDataId, addressToString(address)) - 1);
        }
    }
}
