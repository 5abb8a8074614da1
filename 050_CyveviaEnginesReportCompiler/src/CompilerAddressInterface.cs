using System;
using System.Xml;

namespace Cyvevia.Engines.ReportCompiler
{
    /// <summary>
    /// Value kind of a field, used when tagging it for XBRL.
    /// </summary>
    public enum XbrlValueType
    {
        Undefined,
        Numeric,
        String,
        Date,
        Bool
    }

	/// <summary> Interface and default implementations for retreiving values from
	/// adresses addressed by the address interfaces.
	/// </summary>
	public interface CompilerAddressInterface
	{
		/// <summary> Returns true if this interface hanldes the address in the argument xml
		/// element.
		/// </summary>
		/// <param name="fldAddressElement">an address xml element
		/// </param>
		bool isThisInterfaceAddress(XmlElement fldAddressElement);

        /// <summary>
        /// Every method takes the current environment list, so loop positions affect which value an
        /// address resolves to.
        /// </summary>
        CompilerFieldType getFieldType(CompilerEnvironmentList envlist, XmlElement fldAddressElement);
        CompilerListInterface getListInterface(CompilerEnvironmentList envlist, XmlElement secLoopAddrElement);
      
        double getNumberFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement);

		string getStringFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement);
   
        bool getBooleanFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement);

        DateTime getDateFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement);

        DateTime getTimeFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement);


        /// <summary>
        /// interface för formatering av olika värden i xbrl
        /// </summary>
        CompilerBaseFieldInterface getBaseFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement);
		

		/// <summary>
		/// The format methods return finished text; the xbrlData argument passes tagging details
		/// along with the value.
		/// </summary>
		string formatStringFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement, XmlElement fldFormatElement, XbrlData xbrlData);

		string formatBooleanFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement, XmlElement fldFormatElement, XbrlData xbrlData);

		string formatNumberFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement, XmlElement fldFormatElement, NumericDivider divider, XbrlData xbrlData);

		string formatDateFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement, XmlElement fldFormatElement, XbrlData xbrlData);

		string formatTimeFieldData(CompilerEnvironmentList envlist, XmlElement fldAddressElement, XmlElement fldFormatElement, XbrlData xbrlData);
	}

    /// <summary>
    /// A value that can format itself from a format element and names its own default XML tag.
    /// </summary>
    public interface CompilerBaseFieldInterface
    {
        string formatFieldData(XmlElement formatElement);

        string defaultXmlTagName();
    }

	/// <summary> Interface for pointing out a list of objects. Normally used for looping
	/// sections, but it can be used for apointing out any list of
	/// itmes.
	/// </summary>

	public interface CompilerListInterface
	{
		/// <summary> Sets the listindex to the first item. </summary>
		void first();

		/// <summary> Sets the listindex to the last item. </summary>
		void last();

		/// <summary> Increments the listindex to the next item. </summary>
		void next();

		/// <summary> Decrements the listindex to the previous item. </summary>
		void previous();


		/// <summary>Returns true if the current listindex points at the last item. </summary>
		/// <returns>
		/// true if the current listindex points at the last item
		/// </returns>
		bool eol();

		/// <summary> Returns true if the current listindex points at the first item.</summary>
		///<returns>
		/// true if the current listindex points at the first item
		///</returns>
		bool bol();
	}

    /// <summary>
    /// Data source behind CA addresses. beginSectionCA, nextCA, eolCA and endSectionCA walk a
    /// looping section, and the value methods read from the current row.
    /// </summary>
    public interface ICaDataAPI
    {
        void beginSectionCA(long wpDataId, string loopAddress);

        void initSectionDataCA(long wpDataId, string providerId, string data);

        void endSectionCA(long wpDataId);

        void nextCA(long wpDataId);

        bool eolCA(long wpDataId);

        int valueTypeCA(long wpDataId, string address);

        /// <summary>
        /// emptyIsAnything decides whether an empty value counts as content.
        /// </summary>
        bool anythingInCA(long wpDataId, string address, bool emptyIsAnything);

        bool valueAsBooleanCA(long wpDataId, string address);

        long valueAsIntegerCA(long wpDataId, string address);

        double valueAsFloatCA(long wpDataId, string address);

        string valueAsStringCA(long wpDataId, string address);

        string valueAsDateTimeCA(long wpDataId, string address);
    }

    /// <summary>
    /// Data source behind DC addresses, keyed by wpDataId and an address string.
    /// </summary>
    public interface IDcDataAPI
    {

        int valueTypeDC(long wpDataId, string address);

        bool valueAsBooleanDC(long wpDataId, string address);

        /// <summary>
        /// isEmptyValue tells a missing value apart from a real zero.
        /// </summary>
        double valueAsNumberDC(long wpDataId, string address, out bool isEmptyValue);

        string valueAsStringDC(long wpDataId, string address);

        string valueAsDateTimeDC(long wpDataId, string address);

        int[] getFormInstancesDC(long wpDataId, string form);

        int getNumberOfEndlessRowsDC(long wpDataId, string address);
    }
}
