using System;
using System.Globalization;
using System.IO;
using Borland.Vcl;
using Borland.Vcl.Units;
using MvModelUnit;

namespace TemplatesUnit
{
    public static partial class TTemplateHandler
    {
        /// <summary>The name the program's standard templates of a kind begin with (beside the program, ".dat").</summary>
        const string cStdAuditTemplate = "StdAuditTemplate";
        const string cTemplateExtension = ".dat";

        /// <summary>
        /// Reads the metadata of the template file FileName: its name, description, law and date (the text models
        /// "name", "description", "law-of-template" and "creation-date", a date as yyyy-MM-dd, under the template's
        /// "metadata", beside its "file-version") and the program version that wrote it. False when the file is no
        /// template that can be read.
        /// </summary>
        public static bool GetMetaDataFromFile(string FileName, ref TTemplateMetaDataRec MetaData)
        {
            TStream Str = GetDataStreamFromFile(FileName);
            if (Str == null)
                return false;
            try
            {
                string AppVersion;
                TMd Model = new TModelManager(null).LoadModel("", Str, out AppVersion);
                TMd Meta = Model == null ? null : Model.GetModelWithAddress("metadata");
                if (Meta == null)
                    return false;
                MetaData.AppVersion = AppVersion;
                MetaData.Name = MetaText(Meta, "name");
                MetaData.Description = MetaText(Meta, "description");
                MetaData.LawOfTemplate = MetaText(Meta, "law-of-template");
                DateTime Date;
                MetaData.CreationDate = DateTime.TryParseExact(MetaText(Meta, "creation-date"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out Date) ? Date : default(Borland.Delphi.TDateTime);
                MetaData.TemplateType = TTemplate.tpAuditStepTemplate;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                Str.Free();
            }
        }

        static string MetaText(TMd Meta, string Id)
        {
            TStrMd Text = Meta.FindModel(Id, false) as TStrMd;
            return Text == null || Text.Value == null ? "" : Text.Value;
        }

        /// <summary>
        /// The user's own templates of a kind in the template library (their ".dat" files, in file-name order) that are
        /// made for the law LawOfTemplate or for any law, each a TTemplateFile with its metadata.
        /// </summary>
        public static TObjectList GetTemplateList(TTemplate TemplateType, string LawOfTemplate)
        {
            TObjectList Result = new TObjectList();
            string Folder = RePaths.Units.RePaths.GetTemplatesPath(false);
            if (!Directory.Exists(Folder))
                return Result;
            string[] Files = Directory.GetFiles(Folder, "*" + cTemplateExtension);
            Array.Sort(Files, StringComparer.OrdinalIgnoreCase);
            foreach (string FileName in Files)
            {
                TTemplateMetaDataRec MetaData = default(TTemplateMetaDataRec);
                if (GetMetaDataFromFile(FileName, ref MetaData) && MetaData.TemplateType == TemplateType
                    && (MetaData.LawOfTemplate == "" || SysUtils.AnsiSameText(MetaData.LawOfTemplate, LawOfTemplate)))
                    Result.Add(new TTemplateFile(FileName, MetaData));
            }
            return Result;
        }

        /// <summary>The law a document's templates are made for: its country (the document's local language, "SVE").</summary>
        public static string GetLawOfTemplate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TTemplate TemplateType)
        {
            return ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).LocalLanguage;
        }

        /// <summary>The program's standard template of a kind for a document's law ("StdAuditTemplateSVE.dat" beside the program).</summary>
        public static string GetStandardTemplateFile(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TTemplate TemplateType)
        {
            return ProgramFolder() + cStdAuditTemplate + GetLawOfTemplate(AppStorageUnit, TemplateType) + cTemplateExtension;
        }

        /// <summary>The master of a kind's templates, of no law ("StdAuditTemplate.dat" beside the program).</summary>
        public static string GetMasterFileName(TTemplate TemplateType)
        {
            return ProgramFolder() + cStdAuditTemplate + cTemplateExtension;
        }

        static string ProgramFolder()
        {
            return SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(Forms.Application.ExeName));
        }
    }
}
