/*
 * Holds one template's description and carries it to and from an XML element. SaveToXml writes
 * each field as an attribute: the kind and state as invariant-culture integers, the creation date
 * as yyyy-MM-dd, and the text fields as they are. LoadFromXml parses those same attributes back
 * but leaves the file name alone. Assign copies every field, the kind and file name included, and
 * CreateCopy builds a new instance and then assigns this one to it.
 */
using System;
using System.Globalization;
using System.Xml;
using Borland.Delphi;
using TemplateXml;

namespace TemplateMetadataUnit
{
    /// <summary>
    /// The description of one template: its kind and file, name and description, the template
    /// type and law it is made for, the program version that made it, its date and state. A
    /// template file keeps it as the element written by SaveToXml.
    /// </summary>
    [TUnitName("TemplateMetadataUnit")]
    public class TTemplateMetadata : IDisposable
    {
        /// <summary>
        /// SaveToXml names its element with this; LoadFromXml reads whatever element it is given
        /// and does not check the name.
        /// </summary>
        internal const string cElementName = "template-metadata";

        internal TTemplateKind FKind;
        internal string FFilename;
        public string Name = "";
        public string Description = "";
        public string TemplateType = "";
        public string LawOf = "";
        public string AppVersion = "";
        public TDateTime CreationDate;
        public TTemplateState State = TTemplateState.tsUser;

        public TTemplateMetadata(TTemplateKind aKind, string aFileName)
        {
            FKind = aKind;
            // A null file name is stored as an empty string, so Filename never returns null.
            FFilename = aFileName ?? "";
        }

        public TTemplateKind Kind { get { return FKind; } }

        public string Filename { get { return FFilename; } }

        public void SetFileName(string aFileName) { FFilename = aFileName ?? ""; }

        public void Assign(TTemplateMetadata aSource)
        {
            // The kind and file name are copied as well, so afterwards the target describes the
            // same file as aSource.
            FKind = aSource.FKind;
            FFilename = aSource.FFilename;
            Name = aSource.Name;
            Description = aSource.Description;
            TemplateType = aSource.TemplateType;
            LawOf = aSource.LawOf;
            AppVersion = aSource.AppVersion;
            CreationDate = aSource.CreationDate;
            State = aSource.State;
        }

        /// <summary>A copy the caller owns.</summary>
        public TTemplateMetadata CreateCopy()
        {
            TTemplateMetadata Result = new TTemplateMetadata(FKind, FFilename);
            Result.Assign(this);
            return Result;
        }

        internal XmlElement SaveToXml(XmlDocument aDoc)
        {
            XmlElement E = aDoc.CreateElement(cElementName);
            E.SetAttribute("kind", ((int)FKind).ToString(CultureInfo.InvariantCulture));
            E.SetAttribute("name", Name);
            E.SetAttribute("description", Description);
            E.SetAttribute("template-type", TemplateType);
            E.SetAttribute("law-of", LawOf);
            E.SetAttribute("app-version", AppVersion);
            // Only the date is kept, so a creation time of 14:30 reads back as midnight of that
            // day.
            E.SetAttribute("creation-date", ((DateTime)CreationDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            E.SetAttribute("state", ((int)State).ToString(CultureInfo.InvariantCulture));
            return E;
        }

        /// <summary>Reads what SaveToXml wrote; the file name stays the one the metadata was made for.</summary>
        internal void LoadFromXml(XmlElement E)
        {
            // A missing attribute comes back from GetAttribute as an empty string, and int.Parse
            // then throws. The number is cast without any range check.
            FKind = (TTemplateKind)int.Parse(E.GetAttribute("kind"), CultureInfo.InvariantCulture);
            Name = E.GetAttribute("name");
            Description = E.GetAttribute("description");
            TemplateType = E.GetAttribute("template-type");
            LawOf = E.GetAttribute("law-of");
            AppVersion = E.GetAttribute("app-version");
            // This throws when the attribute is missing or not in exactly the yyyy-MM-dd form
            // SaveToXml writes.
            CreationDate = DateTime.ParseExact(E.GetAttribute("creation-date"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            State = (TTemplateState)int.Parse(E.GetAttribute("state"), CultureInfo.InvariantCulture);
        }

        public void Free() { TObjectHelper.Free(this); }

        public virtual void Dispose() { }
    }
}
