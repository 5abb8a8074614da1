/*
 * Fetches a company's basic registration data once through the shared XBRL communication object
 * and copies it into one in-memory record: the name, the representatives with their function
 * codes, and the first financial period. It then answers lookups against that record. Init sets
 * the initialized flag, and clears it again when the reply is missing, carries an error code or
 * throws, so a later call retries. Name lookups share a two-step match: a case-insensitive
 * containment test on first and last name, then a word-by-word comparison of space-separated name
 * parts. Function codes decide who is listed, counted as an auditor or offered as a signer.
 */
using System;

namespace BvBasicInformationUnit
{
    public class TBvBasicInformation
    {
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        /// <summary>
        /// Filled by Init. Every name, representative and period read in this class comes from this
        /// record.
        /// </summary>
        internal TXbrlBasicInformation FBasicInformation;
        /// <summary>
        /// True only after a reply without an error code was copied. While it stays true, further
        /// Init calls do nothing.
        /// </summary>
        internal bool FBasicInformationInitialized;
        public TBvBasicInformation(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            FAppStorageUnit = AppStorageUnit;
        }

        /// <summary>
        /// Returns the raw service reply, even one that carries an error code, so callers can
        /// inspect it. Returns null when the object is already initialized, and the stored data is
        /// left untouched.
        /// </summary>
        public JsonUnit.IJsonObject Init(BvExportXbrlUnit.TBvExportXbrl aBvExportXbrl, string CompanyOrgNo)
        {
            JsonUnit.IJsonObject result = null;
            if (!FBasicInformationInitialized)
            {
                LogNetUnit.TLog.Msg("{978B8C97-E8CF-4501-85C0-0F3840A71470}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TBvBasicInformation.Init START");
                // Set before the fetch. Every failure path below sets it back to false.
                FBasicInformationInitialized = true;
                try
                {
                    JsonUnit.IJsonObject info = BvExportXbrlUnit.TBvExportXbrl.GetBVCommunication().GetBasicInformation(CompanyOrgNo);
                    result = info;
                    // A reply counts as success only when its "kod" value is empty. A null reply
                    // or any non-empty code falls to the else branch and leaves the flag false.
                    if (info != null && string.IsNullOrEmpty(info.GetValue("kod")))
                    {
                        FBasicInformation.Namn = info.GetValue("Namn");
                        JsonUnit.IJsonArray representatives = info.GetArray("foretradare");
                        if (representatives != null)
                        {
                            // Sized to exactly the number of representatives in the reply, then
                            // each slot is filled by index.
                            Array.Resize(ref FBasicInformation.Foretradare, representatives.Count());
                            for (int i = 0; i <= representatives.Count() - 1; i++)
                            {
                                JsonUnit.IJsonObject representative = (JsonUnit.IJsonObject)representatives.GetItem(i);
                                FBasicInformation.Foretradare[i].Fornamn = representative.GetValue("fornamn");
                                FBasicInformation.Foretradare[i].Namn = representative.GetValue("namn");
                                FBasicInformation.Foretradare[i].Personnummer = representative.GetValue("personnummer");
                                FBasicInformation.Foretradare[i].AnnanIdentitet = representative.GetValue("annanIdentitet");
                                JsonUnit.IJsonArray functions = representative.GetArray("funktioner");
                                if (functions != null)
                                {
                                    Array.Resize(ref FBasicInformation.Foretradare[i].Funktioner, functions.Count());
                                    for (int j = 0; j <= functions.Count() - 1; j++)
                                    {
                                        FBasicInformation.Foretradare[i].Funktioner[j].Kod = ((JsonUnit.IJsonObject)functions.GetItem(j)).GetValue("kod");
                                        FBasicInformation.Foretradare[i].Funktioner[j].Text = ((JsonUnit.IJsonObject)functions.GetItem(j)).GetValue("text");
                                    }
                                }
                            }
                        }
                        // Only the first financial period is read; any further entries are
                        // ignored.
                        JsonUnit.IJsonObject period = (JsonUnit.IJsonObject)info.GetArray("rakenskapsperioder").GetItem(0);
                        if (period != null)
                        {
                            FBasicInformation.RakenskapsperiodStart = CYVEVIADateUnit.TCyveviaDate.ISO8601StrToDateTime(period.GetValue("from"));
                            FBasicInformation.RakenskapsperiodSlut = CYVEVIADateUnit.TCyveviaDate.ISO8601StrToDateTime(period.GetValue("tom"));
                            // The audit flag is true only when the parsed value is 0: "0" gives
                            // true and "1" gives false. A non-numeric value raises, and the catch
                            // clears the initialized flag.
                            FBasicInformation.KravPaRevisionsberattelse = Borland.Vcl.Units.SysUtils.StrToInt(period.GetValue("kravPaRevisionsberattelse")) == 0;
                        }
                    }
                    else
                        FBasicInformationInitialized = false;
                }
                catch (Exception)
                {
                    // Any exception, including a failed date or integer parse, counts as not
                    // initialized. Fields copied before the failure stay in the record.
                    FBasicInformationInitialized = false;
                }
                LogNetUnit.TLog.Msg("{9F910BA2-018D-4811-BDCB-E83AAB06F896}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TBvBasicInformation.Init END");
            }
            return result;
        }

        public bool Initialized()
        {
            return FBasicInformationInitialized;
        }

        public string GetCompanyName()
        {
            return FBasicInformation.Namn;
        }

        /// <summary>
        /// Uses the same two-step match as GetPerson and discards the matched person.
        /// </summary>
        public bool PersonExistsByName(string aFirstName, string aLastName)
        {
            TXbrlPers person = default(TXbrlPers);
            return GetPerson(aFirstName, aLastName, ref person);
        }

        /// <summary>
        /// Compares each stored number with aSSN by exact string equality, with no trimming or
        /// format normalization, and stops at the first hit.
        /// </summary>
        public bool PersonExistsBySSN(string aSSN)
        {
            bool result = false;
            TXbrlPers[] persons = FBasicInformation.Foretradare;
            int count = persons != null ? persons.Length : 0;
            for (int i = 0; i < count; i++)
            {
                if (FBasicInformation.Foretradare[i].Personnummer == aSSN)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Both search names are trimmed first. On true, aPerson holds the matched representative.
        /// On false, it holds the last representative examined, or is unchanged when there are
        /// none.
        /// </summary>
        public bool GetPerson(string aFirstName, string aLastName, ref TXbrlPers aPerson)
        {
            bool result = false;
            aFirstName = Borland.Vcl.Units.SysUtils.Trim(aFirstName);
            aLastName = Borland.Vcl.Units.SysUtils.Trim(aLastName);
            TXbrlPers[] persons = FBasicInformation.Foretradare;
            int count = persons != null ? persons.Length : 0;
            for (int i = 0; i < count; i++)
            {
                aPerson = FBasicInformation.Foretradare[i];
                // First pass is case-insensitive containment of the search text in the stored
                // name. For example, a first name "Ab" matches a stored first name "Abc Def",
                // provided the last name also matches.
                if (Borland.Vcl.Units.StrUtils.AnsiContainsText(aPerson.Fornamn, aFirstName) && Borland.Vcl.Units.StrUtils.AnsiContainsText(aPerson.Namn, aLastName))
                    return true;
            }
            Borland.Vcl.TStringList personNames = new Borland.Vcl.TStringList();
            Borland.Vcl.TStringList searchNames = new Borland.Vcl.TStringList();
            Borland.Vcl.TStringList nameParts = new Borland.Vcl.TStringList();
            // Splits only at spaces, so each name part becomes one list entry.
            nameParts.StrictDelimiter = true;
            nameParts.Delimiter = ' ';
            try
            {
                // The search words are the parts of the first name followed by the parts of the
                // last name.
                nameParts.DelimitedText = aFirstName;
                searchNames.AddStrings(nameParts);
                nameParts.DelimitedText = aLastName;
                searchNames.AddStrings(nameParts);
                for (int i = 0; i < count; i++)
                {
                    personNames.Clear();
                    aPerson = FBasicInformation.Foretradare[i];
                    nameParts.DelimitedText = aPerson.Fornamn;
                    personNames.AddStrings(nameParts);
                    nameParts.DelimitedText = aPerson.Namn;
                    personNames.AddStrings(nameParts);
                    // A person matches when every non-blank search word is among that person's
                    // name parts, in any order. For example, search first "B" and last "A C"
                    // matches a stored first name "A B" with last name "C". With no non-blank
                    // search words, the first representative matches.
                    result = true;
                    for (int j = 0; j <= searchNames.Count - 1; j++)
                    {
                        if (!string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim(searchNames.get_Strings(j))) && personNames.IndexOf(searchNames.get_Strings(j)) == -1)
                        {
                            result = false;
                            break;
                        }
                    }
                    if (result)
                        break;
                }
            }
            finally
            {
                // The temporary lists are freed even if splitting throws.
                searchNames.Free();
                nameParts.Free();
                personNames.Free();
            }
            return result;
        }

        /// <summary>
        /// Returns the stored period and audit flag only while the initialized flag is set.
        /// Otherwise all outputs are defaults and the result is false.
        /// </summary>
        public bool GetFinancialPeriodData(out Borland.Delphi.TDateTime StartDate, out Borland.Delphi.TDateTime EndDate, out bool AuditRequired)
        {
            bool result = FBasicInformationInitialized;
            if (result)
            {
                StartDate = FBasicInformation.RakenskapsperiodStart;
                EndDate = FBasicInformation.RakenskapsperiodSlut;
                AuditRequired = FBasicInformation.KravPaRevisionsberattelse;
            }
            else
            {
                StartDate = default(Borland.Delphi.TDateTime);
                EndDate = default(Borland.Delphi.TDateTime);
                AuditRequired = false;
            }
            return result;
        }

        /// <summary>
        /// Lists representatives who have no matching signature and hold code LE or VD. Each line
        /// is the first name, a space, the last name, then CR LF. The result is empty when every
        /// such person is covered. A representative without either code is never listed.
        /// </summary>
        public string GetSignaturesNotIncluded(TSignature[] aSignatures)
        {
            string result = "";
            TXbrlPers[] persons = FBasicInformation.Foretradare;
            int personCount = persons != null ? persons.Length : 0;
            int signatureCount = aSignatures != null ? aSignatures.Length : 0;
            for (int i = 0; i < personCount; i++)
            {
                TXbrlPers person = FBasicInformation.Foretradare[i];
                bool found = false;
                for (int j = 0; j < signatureCount; j++)
                {
                    // Each signature is tested with the same containment rule as GetPerson, using
                    // the signature's names as the search text.
                    string firstName = Borland.Vcl.Units.SysUtils.Trim(aSignatures[j].FirstName);
                    string lastName = Borland.Vcl.Units.SysUtils.Trim(aSignatures[j].LastName);
                    if (Borland.Vcl.Units.StrUtils.AnsiContainsText(person.Fornamn, firstName) && Borland.Vcl.Units.StrUtils.AnsiContainsText(person.Namn, lastName))
                    {
                        found = true;
                        break;
                    }
                }
                // Word-level fallback, run only when no signature passed the containment test. A
                // signature matches when each of its non-blank words is among the person's name
                // parts.
                if (!found)
                {
                    Borland.Vcl.TStringList personNames = new Borland.Vcl.TStringList();
                    Borland.Vcl.TStringList signatureNames = new Borland.Vcl.TStringList();
                    Borland.Vcl.TStringList nameParts = new Borland.Vcl.TStringList();
                    nameParts.StrictDelimiter = true;
                    nameParts.Delimiter = ' ';
                    try
                    {
                        nameParts.DelimitedText = person.Fornamn;
                        personNames.AddStrings(nameParts);
                        nameParts.DelimitedText = person.Namn;
                        personNames.AddStrings(nameParts);
                        for (int j = 0; j < signatureCount; j++)
                        {
                            signatureNames.Clear();
                            nameParts.DelimitedText = Borland.Vcl.Units.SysUtils.Trim(aSignatures[j].FirstName);
                            signatureNames.AddStrings(nameParts);
                            nameParts.DelimitedText = Borland.Vcl.Units.SysUtils.Trim(aSignatures[j].LastName);
                            signatureNames.AddStrings(nameParts);
                            found = true;
                            for (int k = 0; k <= signatureNames.Count - 1; k++)
                            {
                                if (!string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim(signatureNames.get_Strings(k))) && personNames.IndexOf(signatureNames.get_Strings(k)) == -1)
                                {
                                    found = false;
                                    break;
                                }
                            }
                            if (found)
                                break;
                        }
                    }
                    finally
                    {
                        signatureNames.Free();
                        nameParts.Free();
                        personNames.Free();
                    }
                }
                // found is still false here, so it is reused to record whether the person holds
                // one of the listed codes.
                if (!found)
                {
                    TXbrlFunktion[] functions = person.Funktioner;
                    int functionCount = functions != null ? functions.Length : 0;
                    for (int j = 0; j < functionCount; j++)
                    {
                        string code = person.Funktioner[j].Kod;
                        if (code == "LE" || code == "VD")
                            found = true;
                    }
                    if (found)
                        result = result + Borland.Vcl.Units.SysUtils.Format("%s %s\r\n", new object[] { person.Fornamn, person.Namn });
                }
            }
            return result;
        }

        /// <summary>
        /// Starts with a header line and adds one "first, last" line per included representative,
        /// separated by CR LF. With no representatives, only the header is returned.
        /// </summary>
        public string GetAllPersonsAsText(bool aIncludeAuditors)
        {
            string result = "Förnamn, Efternamn";
            TXbrlPers[] persons = FBasicInformation.Foretradare;
            int personCount = persons != null ? persons.Length : 0;
            for (int i = 0; i < personCount; i++)
            {
                TXbrlPers person = FBasicInformation.Foretradare[i];
                bool include = true;
                // When auditors are excluded, anyone holding one of these auditor codes is left
                // out.
                if (!aIncludeAuditors)
                {
                    TXbrlFunktion[] functions = person.Funktioner;
                    int functionCount = functions != null ? functions.Length : 0;
                    for (int j = 0; j < functionCount; j++)
                    {
                        string code = person.Funktioner[j].Kod;
                        if (code == "REVH" || code == "REVL" || code == "REVS" || code == "REVSL")
                            include = false;
                    }
                }
                if (include)
                    result = result + "\r\n" + person.Fornamn + ", " + person.Namn;
            }
            return result;
        }

        /// <summary>
        /// Returns null until Init has succeeded. After that it returns a new, possibly empty list
        /// that this object does not keep.
        /// </summary>
        public Borland.Vcl.TObjectList GetSignerList()
        {
            Borland.Vcl.TObjectList result = null;
            if (FBasicInformationInitialized)
            {
                LogNetUnit.TLog.Msg("{631D959B-50FA-4C93-850E-2C83EF8CEB9F}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TBvBasicInformation.GetSignerList START");
                result = new Borland.Vcl.TObjectList();
                TXbrlPers[] persons = FBasicInformation.Foretradare;
                int personCount = persons != null ? persons.Length : 0;
                for (int i = 0; i < personCount; i++)
                {
                    TXbrlPers person = FBasicInformation.Foretradare[i];
                    bool include = true;
                    string ssn = person.Personnummer;
                    // Representatives with an empty personal number, or one that fails the check,
                    // are skipped before their codes are looked at.
                    if (!string.IsNullOrEmpty(ssn) && SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref ssn, false, SSNNumberUnit.TValidationType.vtPersonNumber))
                    {
                        TXbrlFunktion[] functions = person.Funktioner;
                        int functionCount = functions != null ? functions.Length : 0;
                        for (int j = 0; j < functionCount; j++)
                        {
                            string code = person.Funktioner[j].Kod;
                            // Any one auditor code is enough to exclude the person, so the scan
                            // stops there.
                            if (code == "REVH" || code == "REVL" || code == "REVS" || code == "REV" || code == "REVSL")
                            {
                                include = false;
                                break;
                            }
                        }
                        if (include)
                        {
                            TXbrlSigner signer = new TXbrlSigner(person);
                            result.Add(signer);
                        }
                    }
                }
                LogNetUnit.TLog.Msg("{A994C853-BB75-4906-9DDD-93F37B56C9E3}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TBvBasicInformation.GetSignerList END");
            }
            return result;
        }
    }
}
