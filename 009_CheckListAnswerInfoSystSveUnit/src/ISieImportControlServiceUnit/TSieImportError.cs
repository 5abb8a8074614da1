using System.Collections.Generic;
using System.Xml;

namespace ISieImportControlServiceUnit
{
    /// <summary>
    /// One error an import check finds (a differing balance, a duplicate voucher ...): it is kept in the document's import
    /// history as XML (Write/Read, one element per error) and printed as one row of the import-control report.
    /// </summary>
    [Borland.Delphi.TUnitName("ISieImportControlServiceUnit")]
    public abstract class TSieImportError
    {
        /// <summary>Reads the error's fields from the error's element.</summary>
        public abstract void Read(XmlNode element);

        /// <summary>Writes the error's fields as child elements of the error's element.</summary>
        public abstract void Write(XmlNode element);

        /// <summary>Prints the error as one report row; posList holds the column positions of the tab's heading.</summary>
        public abstract void PrintRow(AlreVia.TCyveviaReport report, List<double> posList);
    }
}
