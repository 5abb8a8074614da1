using MvModelUnit;

namespace CompDataUnit
{
    // The company's data that the fundamental data form and the financial years hold.
    public partial class TCompData
    {
        /// <summary>
        /// The first day of financial year Year (1 the current one) as "yyyy-MM-dd"; "" when the file has no such year.
        /// </summary>
        public static string GetStartFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            FinancialYearsManagerUnit.TFinancialYear FinancialYear = GetFinancialYear(AppStorageUnit, Year);
            return FinancialYear == null ? "" : ((System.DateTime)FinancialYear.GetStartDate()).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// The last day of financial year Year (1 the current one) as "yyyy-MM-dd"; "" when the file has no such year.
        /// </summary>
        public static string GetEndFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            FinancialYearsManagerUnit.TFinancialYear FinancialYear = GetFinancialYear(AppStorageUnit, Year);
            return FinancialYear == null ? "" : ((System.DateTime)FinancialYear.GetEndDate()).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// The last day of financial year Year (1 the current one) in short form, "yy-MM-dd" (a chart's year label); "" when
        /// the file has no such year.
        /// </summary>
        public static string GetEndFinancialYearShortFormat(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            FinancialYearsManagerUnit.TFinancialYear FinancialYear = GetFinancialYear(AppStorageUnit, Year);
            return FinancialYear == null ? "" : ((System.DateTime)FinancialYear.GetEndDate()).ToString("yy-MM-dd");
        }

        /// <summary>The company's organisation number (the fundamental data's "corporate-idno-edit").</summary>
        public static string GetCompanyIdNo(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "corporate-idno-edit");
        }

        /// <summary>The company's form (the fundamental data's "company-type-combo").</summary>
        public static string GetCompanyType(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "company-type-combo");
        }

        /// <summary>The fundamental data's "firmname-edit".</summary>
        public static string GetFirmName(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "firmname-edit");
        }

        /// <summary>The fundamental data's "clientnumber-edit".</summary>
        public static string GetClientNo(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "clientnumber-edit");
        }

        /// <summary>The fundamental data's "contact-person-edit".</summary>
        public static string GetContactPerson(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "contact-person-edit");
        }

        /// <summary>The fundamental data's "address-street-edit".</summary>
        public static string GetFirmAddress_Street(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "address-street-edit");
        }

        /// <summary>The fundamental data's "address-street-2-edit".</summary>
        public static string GetFirmAddress_2_Street(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "address-street-2-edit");
        }

        /// <summary>The fundamental data's "address-zipcode-edit".</summary>
        public static string GetFirmAddress_ZipCode(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "address-zipcode-edit");
        }

        /// <summary>The fundamental data's "address-town-edit".</summary>
        public static string GetFirmAddress_Town(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "address-town-edit");
        }

        /// <summary>The fundamental data's "address-country-edit".</summary>
        public static string GetFirmAddress_Country(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "address-country-edit");
        }

        /// <summary>The fundamental data's "email-edit".</summary>
        public static string GetEmailAddr(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "email-edit");
        }

        /// <summary>The fundamental data's "web-addr-edit".</summary>
        public static string GetWebAddr(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "web-addr-edit");
        }

        /// <summary>The fundamental data's "authorized-signatory-1-edit".</summary>
        public static string GetAuthorizedSignatory1(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "authorized-signatory-1-edit");
        }

        /// <summary>The fundamental data's "authorized-signatory-2-edit".</summary>
        public static string GetAuthorizedSignatory2(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "authorized-signatory-2-edit");
        }

        /// <summary>The fundamental data's "parent-domicile-edit".</summary>
        public static string GetParentDomicile(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "parent-domicile-edit");
        }

        /// <summary>The fundamental data's "parent-company-idno-edit".</summary>
        public static string GetParentIdNo(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "parent-company-idno-edit");
        }

        /// <summary>The fundamental data's "business-code-edit".</summary>
        public static string GetBusinessCode(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "business-code-edit");
        }

        /// <summary>The fundamental data's "sales-interval-combo".</summary>
        public static string GetBusinessData_SalesInterval(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "sales-interval-combo");
        }

        /// <summary>The fundamental data's "employee-interval-combo".</summary>
        public static string GetBusinessData_EmployeeInterval(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "employee-interval-combo");
        }

        /// <summary>The fundamental data's "file-name-edit".</summary>
        public static string GetFileImport_FileName(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "file-name-edit");
        }

        /// <summary>The check sum of the file the accounts were last imported from (the fundamental data's "file-checksum"); "" when none was kept.</summary>
        public static string GetFileImport_CheckSum(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "file-checksum");
        }

        /// <summary>Sets the check sum of the file the accounts were imported from (nothing when the file has no fundamental data).</summary>
        public static void SetFileImport_CheckSum(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Value)
        {
            TStrMd Field = GetFundamentalDataField(AppStorageUnit, "file-checksum") as TStrMd;
            if (Field != null)
                Field.Value = Value;
        }

        /// <summary>The fundamental data's "application-name-edit".</summary>
        public static string GetFileImport_ApplicationName(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "application-name-edit");
        }

        /// <summary>Sets the fundamental data's "file-name-edit" (nothing when the file has no fundamental data).</summary>
        public static void SetFileImport_FileName(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Value)
        {
            TStrMd Field = GetFundamentalDataField(AppStorageUnit, "file-name-edit") as TStrMd;
            if (Field != null)
                Field.Value = Value;
        }

        /// <summary>Sets the fundamental data's "application-name-edit" (nothing when the file has no fundamental data).</summary>
        public static void SetFileImport_ApplicationName(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Value)
        {
            TStrMd Field = GetFundamentalDataField(AppStorageUnit, "application-name-edit") as TStrMd;
            if (Field != null)
                Field.Value = Value;
        }

        /// <summary>Sets the fundamental data's "closing-acc-file-name-edit" (nothing when the file has no fundamental data).</summary>
        public static void SetClosingAccFileImport_FileName(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Value)
        {
            TStrMd Field = GetFundamentalDataField(AppStorageUnit, "closing-acc-file-name-edit") as TStrMd;
            if (Field != null)
                Field.Value = Value;
        }

        /// <summary>Sets the fundamental data's "importform-of-acc-data" (nothing when the file has no fundamental data).</summary>
        public static void SetAccImport_FormOfImport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Value)
        {
            TStrMd Field = GetFundamentalDataField(AppStorageUnit, "importform-of-acc-data") as TStrMd;
            if (Field != null)
                Field.Value = Value;
        }

        /// <summary>The date the accounts were last imported (the fundamental data's "date-of-file-import-dateedit"); 0 when none.</summary>
        public static Borland.Delphi.TDateTime GetFileImport_DateOfFileImport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TDateMd Field = GetFundamentalDataField(AppStorageUnit, "date-of-file-import-dateedit") as TDateMd;
            return Field == null ? (Borland.Delphi.TDateTime)0 : Field.Value;
        }

        /// <summary>Sets the date the accounts were imported (nothing when the file has no fundamental data).</summary>
        public static void SetFileImport_DateOfFileImport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Borland.Delphi.TDateTime Value)
        {
            TDateMd Field = GetFundamentalDataField(AppStorageUnit, "date-of-file-import-dateedit") as TDateMd;
            if (Field != null)
                Field.Value = Value;
        }

        /// <summary>Stamps today as the date the row groupings were imported from the closing of books (0 when Clear).</summary>
        public static void SetClosingAccRowMFileImport_DateOfFileImport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool Clear)
        {
            SetClosingAccImportDate(AppStorageUnit, "closing-acc-rowmanager-date-of-file-import-dateedit", Clear);
        }

        /// <summary>Stamps today as the date the accounts were imported from the closing of books (0 when Clear).</summary>
        public static void SetClosingAccAccManFileImport_DateOfFileImport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool Clear)
        {
            SetClosingAccImportDate(AppStorageUnit, "closing-acc-accmanager-date-of-file-import-dateedit", Clear);
        }

        /// <summary>Stamps today as the date the fundamental data were imported from the closing of books (0 when Clear).</summary>
        public static void SetClosingAccFundDatFileImport_DateOfFileImport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool Clear)
        {
            SetClosingAccImportDate(AppStorageUnit, "closing-acc-fundamentaldata-date-of-file-import-dateedit", Clear);
        }

        static void SetClosingAccImportDate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Id, bool Clear)
        {
            TDateMd Field = GetFundamentalDataField(AppStorageUnit, Id) as TDateMd;
            if (Field != null)
                Field.Value = Clear ? (Borland.Delphi.TDateTime)0 : Borland.Vcl.Units.DateUtils.Today();
        }

        /// <summary>Whether the closing accounts were imported by the bookkeeping agency ("closing-acc_rowmanager-file-import-executedbybk").</summary>
        public static void SetClosingAccFileImport_ExecutedByBK(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool Value)
        {
            TBoolMd Field = GetFundamentalDataField(AppStorageUnit, "closing-acc_rowmanager-file-import-executedbybk") as TBoolMd;
            if (Field != null)
                Field.Value = Value;
        }

        /// <summary>The number of financial years the file holds.</summary>
        public static int GetFinancialYearCount(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            return AuditStorageUnit == null ? 0 : AuditStorageUnit.FinancialYears.Count;
        }

        /// <summary>The first day of financial year Year (1 the current one); 0 when the file has no such year.</summary>
        public static Borland.Delphi.TDateTime GetStartFinancialYearTDateTime(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            FinancialYearsManagerUnit.TFinancialYear FinancialYear = GetFinancialYear(AppStorageUnit, Year);
            return FinancialYear == null ? (Borland.Delphi.TDateTime)0 : FinancialYear.GetStartDate();
        }

        /// <summary>The last day of financial year Year (1 the current one); 0 when the file has no such year.</summary>
        public static Borland.Delphi.TDateTime GetEndFinancialYearTDateTime(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            FinancialYearsManagerUnit.TFinancialYear FinancialYear = GetFinancialYear(AppStorageUnit, Year);
            return FinancialYear == null ? (Borland.Delphi.TDateTime)0 : FinancialYear.GetEndDate();
        }

        static FinancialYearsManagerUnit.TFinancialYear GetFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            if (AuditStorageUnit == null || Year < 1 || Year > AuditStorageUnit.FinancialYears.Count)
                return null;
            return AuditStorageUnit.FinancialYears.get_FinancialYears(Year - 1);
        }

        /// <summary>A text of the current year's fundamental data form; "" when the file has no such form or field.</summary>
        static string GetFundamentalDataStr(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Id)
        {
            TStrMd Field = GetFundamentalDataField(AppStorageUnit, Id) as TStrMd;
            return Field == null ? "" : Field.Value;
        }

        /// <summary>A field of the current year's fundamental data form; nil when the file has no such form or field.</summary>
        static TMd GetFundamentalDataField(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Id)
        {
            TMd Form = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, AppStorageUnit, MakeYearsStr(1) + "/");
            return Form == null ? null : Form.FindModel(Id, false);
        }
    }
}
