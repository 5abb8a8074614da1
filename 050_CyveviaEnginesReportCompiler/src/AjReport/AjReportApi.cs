using System;
using System.IO;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /// <summary>
    /// Finds the template for a style name.
    /// </summary>
    public delegate AjBaseTemplate FindFormatStyleCallBack(string styleName);
    /// <summary>
    /// otherWriter, when given, takes the output instead of the default writer.
    /// </summary>
    public delegate void WriteData(string s, BinaryWriter otherWriter = null);


    /// <summary>
    /// XBRL source keyed by wpDataId that builds the markup written around tagged values.
    /// </summary>
    public interface IXbrlDataApi
    {

        /// <summary>
        /// Gets info from xbrl definition for numeric that should be written in the template next to field. 
        /// </summary>
        string getXBRLInfoNumeric(long wpDataId, string xBRLTag, double value, int decimals, int scale, int xbrlNumFormat);

        /// <summary>
        /// Gets info from xbrl definition for string that should be written in the template next to field. 
        /// </summary>
        string getXBRLInfoStr(long wpDataId, string xBRLTag, string value, out bool isContinuedField);

        /// <summary>
        /// Gets info from xbrl definition for bool that should be written in the template next to field. 
        /// </summary>
        string getXBRLInfoBool(long wpDataId, string xBRLTag, bool value);

        /// <summary>
        /// Gets info from xbrl definition for date that should be written in the template next to field. 
        /// </summary>
        string getXBRLInfoDate(long wpDataId, string xBRLTag, DateTime value, int xbrlDateFormat);

        /// <summary>
        /// Gets the value of id attribute used in xbrl elements.
        /// </summary>
        string getXBRLTagName(long wpDataId, string xBRLTag);

        /// <summary>
        /// Gets a string containing the xmls of all hidden fields created. 
        /// The string is supposed to be added to the end of the document. 
        /// </summary>
        string getXbrlHiddenFields(long wpDataId);

        /// <summary>
        /// Gets a string containing the xmls of all xbrl references created. 
        /// The string is supposed to be added to the end of the document. 
        /// </summary>
        string getXbrlReferences(long wpDataId);


        string getXbrlResources(long wpDataId);

        /// <summary>
        /// Gets the namespace definition for the xbrl extension 
        /// </summary>
        string getXBRLNamespace(long wpDataId);

        string getDocumentTitle(long wpDataId);
  
        /// <summary>
        /// index picks the entry, and its name comes back through the out parameter.
        /// </summary>
        string getMetaData(long wpDataId, long index, out string name);

        /// <summary>
        /// add scope, returns the scopeId that should be added to the tuples in the template as an attribute 
        /// </summary>
        string addXbrlTupleScope(long wpDataId, string xbrlTupleDef);

        /// <summary>
        /// removes a tuplescope based on the id.
        /// </summary>
        void removeXbrlTupleScope(long wpDataId, string scopeId);

        /// <summary>
        /// retreives the info needed to write a tuple access (it's depenedncies, and parent, unit and/or language settings for some of the dependencies.)
        /// </summary>
        string getXbrlTupleScopeInfo(long wpDataId, string tupleScopeId);

        /// <summary>
        /// Used when the value is not known yet. uniqueId links this call to a later
        /// updateXbrlPreliminaryValue.
        /// </summary>
        string getXBRLPreliminaryInfoStr(long wpDataId, string xBRLTag, string uniqueId, out bool isContinuedField);

        void updateXbrlPreliminaryValue(long wpDataId, string uniqueId, string value);

        void evaluateAndAddHiddenFields(long wpDataId, string hiddenFields);

    }


    /// <summary>
    /// Opens resources packed with the report, such as images, by path.
    /// </summary>
    public interface ResourceOwnerInterface
    {
        Stream getFileStream(string filePath);
    }


 
}
