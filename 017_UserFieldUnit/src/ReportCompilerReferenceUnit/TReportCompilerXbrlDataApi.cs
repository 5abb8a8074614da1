/*
 * Sends each XBRL question from the report compiler to the compilation reference that
 * TReportCompilerReferenceList holds under the document's data id. Find is shared with the CA and
 * DC data APIs, so all three resolve a data id the same way. When no reference is registered, each
 * string getter returns an empty string, each out flag stays false, and each void call does
 * nothing. No state is kept here: every call looks the reference up again, so it follows whatever
 * the list holds at that moment.
 */
using System;
using Borland.Delphi;
using Cyvevia.Engines.ReportCompiler.AjReport;
using XbrlPackageTypes;

namespace ReportCompilerReferenceUnit
{
    /// <summary>
    /// What the report compiler asks of the XBRL side while it writes a document (its IXbrlDataApi): each question goes to
    /// the compilation reference registered under the document's data id (its XBRL instance); without one the answers are
    /// empty.
    /// </summary>
    [TUnitName("ReportCompilerReferenceUnit")]
    public class TReportCompilerXbrlDataApi : IXbrlDataApi
    {
        /// <summary>
        /// Registered references are keyed by int, so the data id is narrowed first. In an
        /// unchecked context the cast keeps only the low 32 bits, and an id above int.MaxValue then
        /// lands on a different key.
        /// </summary>
        internal static TReportCompilerReference Find(long wpDataId)
        {
            return TReportCompilerReferenceList.GetInstance().Find((int)wpDataId);
        }

        public string getXBRLInfoNumeric(long wpDataId, string xBRLTag, double value, int decimals, int scale, int xbrlNumFormat)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            // The compiler's plain ints become TXbrlDecimals and TXBRLNumFormat by cast. C# does
            // not check enum casts, so a number that is none of the members reaches the reference
            // unchanged.
            return Reference == null ? "" : Reference.GetXBRLInfoNumeric(xBRLTag, value, (TXbrlDecimals)decimals, scale, (TXBRLNumFormat)xbrlNumFormat);
        }

        public string getXBRLInfoStr(long wpDataId, string xBRLTag, string value, out bool isContinuedField)
        {
            // The out flag must be set before the early return for a missing reference. It then
            // goes in by ref, so the reference alone decides whether the field continues.
            isContinuedField = false;
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.GetXBRLInfoStr(xBRLTag, value, ref isContinuedField);
        }

        public string getXBRLInfoBool(long wpDataId, string xBRLTag, bool value)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.GetXBRLInfoBool(xBRLTag, value);
        }

        public string getXBRLInfoDate(long wpDataId, string xBRLTag, DateTime value, int xbrlDateFormat)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            // As with the numeric formats, the date format int is cast to TXBRLDateFormat
            // unchecked.
            return Reference == null ? "" : Reference.GetXBRLInfoDate(xBRLTag, value, (TXBRLDateFormat)xbrlDateFormat);
        }

        public string getXBRLTagName(long wpDataId, string xBRLTag)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.GetXbrlTagName(xBRLTag);
        }

        public string getXbrlHiddenFields(long wpDataId)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.GetXbrlHiddenFields();
        }

        public string getXbrlReferences(long wpDataId)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.GetXbrlReferences();
        }

        public string getXbrlResources(long wpDataId)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.GetXbrlResources();
        }

        public string getXBRLNamespace(long wpDataId)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.GetXBRLNamespace();
        }

        public string getDocumentTitle(long wpDataId)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.GetXBRLDocumentTitle();
        }

        /// <summary>The metadata entry of the index, its name in name; an empty name after the last.</summary>
        public string getMetaData(long wpDataId, long index, out string name)
        {
            // The caller walks the entries by index from 0 and stops at the first empty name. Name
            // therefore starts empty and is emptied again when the lookup fails, even if the call
            // wrote to it first; for example, an index one past the last entry yields name "".
            name = "";
            string Content = "";
            TReportCompilerReference Reference = Find(wpDataId);
            if (Reference == null || !Reference.GetXBRLMetaData((int)index, ref name, ref Content))
                name = "";
            return Content;
        }

        public string addXbrlTupleScope(long wpDataId, string xbrlTupleDef)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.AddXbrlTupleScope(xbrlTupleDef);
        }

        public void removeXbrlTupleScope(long wpDataId, string scopeId)
        {
            // A missing reference leaves nothing to remove, so the call falls through silently.
            Find(wpDataId)?.RemoveXbrlTupleScope(scopeId);
        }

        public string getXbrlTupleScopeInfo(long wpDataId, string tupleScopeId)
        {
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.GetXbrlTupleScopeInfo(tupleScopeId);
        }

        public string getXBRLPreliminaryInfoStr(long wpDataId, string xBRLTag, string uniqueId, out bool isContinuedField)
        {
            // Same contract as getXBRLInfoStr: the flag is false unless the reference sets it,
            // here for a value found by its unique id.
            isContinuedField = false;
            TReportCompilerReference Reference = Find(wpDataId);
            return Reference == null ? "" : Reference.GetXBRLPreliminaryInfoStr(xBRLTag, uniqueId, ref isContinuedField);
        }

        public void updateXbrlPreliminaryValue(long wpDataId, string uniqueId, string value)
        {
            Find(wpDataId)?.UpdateXbrlPreliminaryValue(uniqueId, value);
        }

        public void evaluateAndAddHiddenFields(long wpDataId, string hiddenFields)
        {
            Find(wpDataId)?.EvaluateAndAddHiddenFields(hiddenFields);
        }
    }
}
