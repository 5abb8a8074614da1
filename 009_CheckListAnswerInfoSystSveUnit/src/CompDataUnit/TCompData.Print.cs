namespace CompDataUnit
{
    // The company data the fundamental data printout reads (fields of the fundamental data form, TMvFundamentalDataModel.PageFactory).
    public partial class TCompData
    {
        /// <summary>The telephone number: its prefix, area code, number and extension fields, those given, a space between.</summary>
        public static string GetWholeFirmTelephone(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return WholeNumber(AppStorageUnit, "telephone");
        }

        /// <summary>The mobile number, as GetWholeFirmTelephone.</summary>
        public static string GetWholeFirmCellphone(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return WholeNumber(AppStorageUnit, "cellphone");
        }

        /// <summary>The fax number, as GetWholeFirmTelephone.</summary>
        public static string GetWholeFirmFax(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return WholeNumber(AppStorageUnit, "fax");
        }

        static string WholeNumber(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Kind)
        {
            string Result = "";
            foreach (string Part in new[] { "-prefix-edit", "-ac-edit", "-number-edit", "-ext-edit" })
            {
                string S = GetFundamentalDataStr(AppStorageUnit, Kind + Part).Trim();
                if (S != "")
                    Result = Result == "" ? S : Result + " " + S;
            }
            return Result;
        }

        /// <summary>The terms of the authorized signatories ("termsauthorizedsignatory").</summary>
        public static string GetTermsAuthorizedsignatory(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "termsauthorizedsignatory");
        }

        /// <summary>The notes on the shares ("sashnote").</summary>
        public static string GetTermsSASHNotes(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "sashnote");
        }

        /// <summary>The parent company's registration date: the fundamental data form has no field for it, so none is given (0).</summary>
        public static Borland.Delphi.TDateTime GetParentRegDate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return (Borland.Delphi.TDateTime)0;
        }
    }
}
