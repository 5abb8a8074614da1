/*
 * Talks to a remote registration service through one shared IBvCommunication object. Init chooses
 * test or production from the user's domain or a settings flag, then configures that shared object
 * with the matching service URL, auth URL, client and secret. After that, GetBasicInformation,
 * PrepareUpload and Upload each build a path from one of the format constants, send one request
 * and parse the reply into a JSON object. The static BvCommunication must be assigned before Init,
 * because Init and every request call through it, and all instances share it. Send failures are
 * reported through the XBRL log, analytics events or the error form rather than thrown, except
 * file errors in Upload, which propagate.
 */
using Borland.Delphi;
using Borland.Vcl;
using AuditAppUnit;

namespace BVCommunicationUnit
{
    [Borland.Delphi.TUnitName("BVCommunicationUnit")]
    public class TBVCommunication : System.IDisposable
    {
        /// <summary>
        /// Each path template has one %s that SysUtils.Format fills with the organisation number or
        /// the session id, so api/basicinformation/%s with 1234 becomes api/basicinformation/1234.
        /// </summary>
        internal const string cGrundUppgifter = "api/basicinformation/%s";
        internal const string cAgreement = "api/agreement/%s";
        internal const string cValidate = "api/validation/%s";
        internal const string cUpload = "api/annualreport/%s";
        /// <summary>
        /// Set by Init and cast to int to index the URL, client and secret tables, so the enum's
        /// ordinal order must line up with those arrays.
        /// </summary>
        internal TBvConnectionUrl ConnectionState;
        /// <summary>
        /// Backing store of the static BvCommunication property; one value serves every
        /// TBVCommunication object.
        /// </summary>
        internal static IBvCommunication FBvCommunication;
        protected internal bool Disposed_;

        /// <summary>
        /// Only sets the flag; the shared FBvCommunication is left as it is, since other instances
        /// keep using it.
        /// </summary>
        public virtual void Dispose()
        {
            if (!(Disposed_))
            {
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Always returns true; a failure inside BvCommunication.Init is not caught and leaves the
        /// method as an exception.
        /// </summary>
        public bool Init()
        {
            bool result;
            // Test is chosen when the Windows user domain equals the fixed name or the Dev_Version
            // setting reads 1; any other value, including the default 0, selects production.
            if (System.Environment.UserDomainName == "ZENTEVIA"
                || CYVEVIASettingsUnit.TMEPAppSettings.Read("Dev_Version", 0, false) == 1)
            {
                ConnectionState = TBvConnectionUrl.cuTest;
            }
            else
            {
                ConnectionState = TBvConnectionUrl.cuProduction;
            }

            // The same ordinal selects the entry in all four tables, so the service URL, auth URL,
            // client and secret always come from one environment.
            BvCommunication.Init(
                BVCommunicationUnit.Units.BVCommunicationUnit.cServiceUrl[(int) ConnectionState]
                , BVCommunicationUnit.Units.BVCommunicationUnit.cAuthServiceUrl[(int) ConnectionState]
                , BVCommunicationUnit.Units.BVCommunicationUnit.cClientStr[(int) ConnectionState]
                , BVCommunicationUnit.Units.BVCommunicationUnit.cSecret[(int) ConnectionState]
                , "application/json");
            result = true;
            return result;
        }

        /// <summary>
        /// Returns the parsed reply for every status the server sends, so callers must inspect the
        /// JSON, for example its kod field, to tell success from error; null comes back only when
        /// sending throws.
        /// </summary>
        public JsonUnit.IJsonObject GetBasicInformation(string aSSN)
        {
            JsonUnit.IJsonObject result;
            int StatusCode;
            string Response;
            JsonUnit.IJsonObject Json;
            result = null;
            // Hyphens are removed before the path is built, so 1234-56 requests
            // api/basicinformation/123456, and the not-registered message also shows the stripped
            // number.
            aSSN = Borland.Vcl.Units.StrUtils.ReplaceStr(aSSN, "-", "");
            try
            {
                StatusCode = BvCommunication.SendRequest("GET",
                    Borland.Vcl.Units.SysUtils.Format(cGrundUppgifter, new object[] {aSSN}), "", out Response);
            }
            catch (System.Exception E)
            {
                // On a send exception the error goes to both the file log and the XBRL log, and
                // null is returned without parsing anything.
                LogNetUnit.TLog.Msg(LogNetUnit.TLog.fl.bsa, "{5BCBD1DA-79F2-414F-AA18-31D03B1ABE9B}",
                    LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltError,
                    "TBVCommunication.GetBasicInformation Exception  " + Borland.Vcl.Units.SysUtils.Format(
                        "Fel vid hämtning av grunduppgifter från Bolagsverket. %s", new object[] {E.Message}));
                BvXbrlLogUnit.TBvXbrlLog.GetInstance().AddText(Borland.Vcl.Units.SysUtils.Format(
                    "Fel vid hämtning av grunduppgifter från Bolagsverket. %s", new object[] {E.Message}));
                return result;
            }

            // Parsed before the status check because every branch below returns it and the 400
            // branch reads from it.
            Json = JsonUnit.TJsonParser.Parse(Response);
            switch (StatusCode)
            {
                case 200:
                    result = Json;
                    break;
                case 400:
                    // Only code 4005 adds a readable not-registered line; other 400 replies are
                    // returned without logging.
                    if (Json.GetValue("kod") == "4005")
                    {
                        BvXbrlLogUnit.TBvXbrlLog.GetInstance().AddText(Borland.Vcl.Units.SysUtils.Format(
                            "Fel vid hämtning av grunduppgifter.\r\nOrganisationsnumret %s finns inte registrerat hos Bolagsverket.",
                            new object[] {aSSN}));
                    }

                    result = Json;
                    break;
                default:
                    // Statuses other than 200 and 400 go to analytics along with the status and
                    // the raw response body.
                    AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("BVCommunication.GetBasicInformation.Error"
                        , "BVCommunication.GetBasicInformation.Error", Borland.Vcl.Units.SysUtils.IntToStr(
                        StatusCode), Response, "", "");
                    result = Json;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Posts the sender and company numbers to the agreement endpoint for the session. Returns
        /// the parsed reply only on 200; otherwise it returns null after showing the error as a
        /// message or as the modal error form.
        /// </summary>
        public JsonUnit.IJsonObject PrepareUpload(string aSenderSSN, string aCompanySSN, string aSessionId)
        {
            JsonUnit.IJsonObject result;
            int StatusCode;
            string Body;
            string Response;
            JsonUnit.IJsonObject Json;
            result = null;
            aSenderSSN = Borland.Vcl.Units.StrUtils.ReplaceStr(aSenderSSN, "-", "");
            aCompanySSN = Borland.Vcl.Units.StrUtils.ReplaceStr(aCompanySSN, "-", "");
            // After hyphen removal both numbers go into a two-field body, for example {"pnr":
            // "1234", "orgnr": "5678"}.
            Body = Borland.Vcl.Units.SysUtils.Format("{\"pnr\": \"%s\", \"orgnr\": \"%s\"}",
                new object[] {aSenderSSN, aCompanySSN});
            try
            {
                StatusCode = BvCommunication.SendRequest("POST",
                    Borland.Vcl.Units.SysUtils.Format(cAgreement, new object[] {aSessionId}), Body, out Response);
            }
            catch (System.Exception E)
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent(
                    "BVCommunication.PrepareUpload.Exception", "", "", "", "", "");
                BvXbrlLogUnit.TBvXbrlLog.GetInstance().ShowMessage(Borland.Vcl.Units.SysUtils.Format(
                    "Fel vid förberedelse av uppladdning. %s", new object[] {E.Message}));
                return result;
            }

            Json = JsonUnit.TJsonParser.Parse(Response);
            if (StatusCode == 200)
            {
                result = Json;
            }
            else
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("BVCommunication.PrepareUpload.Error"
                    , "BVCommunication.PrepareUpload.Error", Borland.Vcl.Units.SysUtils.IntToStr(
                    StatusCode), Response, "", "");
                // Blocks until the user closes the form, so the null result reaches the caller
                // only afterwards.
                BvErrorFormUnit.TBvErrorForm.Execute("Fel vid förberedelse av uppladdning", Json);
            }
            return result;
        }

        /// <summary>
        /// Reads the file from disk, embeds it Base64-encoded in one JSON body and posts it to the
        /// upload endpoint for the session. Returns the parsed reply on 200, and null on any other
        /// status or on a send exception.
        /// </summary>
        public JsonUnit.IJsonObject Upload(string aCompanySSN, string aSenderSSN, string aSignerSSN
            , string aSignerMail, string aFilename, string aSessionId, bool aCompleteDocument, string NotifyAddress)
        {
            JsonUnit.IJsonObject result;
            int StatusCode;
            int Kind;
            string EncodedFile;
            string Body;
            string Res;
            string EventData;
            JsonUnit.IJsonObject Json;
            object tmpObject;
            result = null;
            // Encoder and stream are created before the try so the finally can free both whether
            // loading or encoding fails; such a failure is not caught here and leaves the method.
            IdCoderMIME.TIdEncoderMIME tmpIdEncoder = new IdCoderMIME.TIdEncoderMIME()
            ;
            Borland.Vcl.TMemoryStream aFile = new Borland.Vcl.TMemoryStream();
            try
            {
                aFile.LoadFromFile(aFilename);
                // Passing int.MaxValue as the byte count encodes the whole stream into one string.
                EncodedFile = tmpIdEncoder.Encode(aFile, int.MaxValue);
            }
            finally
            {
                // FreeAndNil takes an object by ref, so each reference is routed through tmpObject
                // and read back, leaving both variables null.
                tmpObject = tmpIdEncoder;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmpObject);
                tmpIdEncoder = tmpObject as IdCoderMIME.TIdEncoderMIME;
                tmpObject = aFile;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmpObject);
                aFile = tmpObject as Borland.Vcl.TMemoryStream;
            }

            // Fixed document type sent in the typ field and repeated in the analytics data.
            Kind = 2;
            // The signer address fills both the epostadresser and kvittensepostadresser arrays,
            // while NotifyAddress fills only notifieringEpostadresser; each array holds a single
            // address.
            Body = Borland.Vcl.Units.SysUtils.Format(
                "{\"organization\": { \"pnr\": \"%s\",\"orgnr\": \"%s\"},\"report\": { \"undertecknare\": \"%s\",\"epostadresser\":[\"%s\"],\"kvittensepostadresser\":[\"%s\"],\"notifieringEpostadresser\":[\"%s\"],\"handling\": { \"typ\" : %d,\"fil\" : \"%s\"}}}",
                new object[]
                    {
                        aSenderSSN, aCompanySSN, aSignerSSN, aSignerMail, aSignerMail, NotifyAddress, Kind, EncodedFile
                    });
            try
            {
                StatusCode = BvCommunication.SendRequest("POST",
                    Borland.Vcl.Units.SysUtils.Format(cUpload, new object[] {aSessionId}), Body, out Res);
            }
            catch (System.Exception E)
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("BVCommunication.Upload.Exception"
                    , "", "", "", "", "");
                BvXbrlLogUnit.TBvXbrlLog.GetInstance().ShowMessage(Borland.Vcl.Units.SysUtils.Format(
                    "Fel vid uppladdning. %s", new object[] {E.Message}));
                return result;
            }

            Json = JsonUnit.TJsonParser.Parse(Res);
            if (StatusCode == 200)
            {
                result = Json;
                // The success event repeats the body's fields except the file content and
                // organisation number; the number is passed as its own event argument instead.
                EventData = Borland.Vcl.Units.SysUtils.Format(
                    "{ \"pnr\": \"%s\",\"undertecknare\": \"%s\",\"epostadresser\":[\"%s\"],\"kvittensepostadresser\":[\"%s\"],\"notifieringEpostadresser\":[\"%s\"],\"typ\" : %d }",
                    new object[] {aSenderSSN, aSignerSSN, aSignerMail, aSignerMail, NotifyAddress, Kind});
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("BVCommunication.Upload.Ok", aCompanySSN
                    , EventData, "", "", "");
            }
            else
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("BVCommunication.Upload.Error"
                    , "BVCommunication.Upload.Error", Borland.Vcl.Units.SysUtils.IntToStr(
                    StatusCode), Res, "", "");
                BvErrorFormUnit.TBvErrorForm.Execute("Fel vid uppladdning", Json);
            }
            return result;
        }

        /// <summary>
        /// Static, so assigning it through any instance or the class changes the connection used by
        /// all of them.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static IBvCommunication BvCommunication
        {
            get
            {
                IBvCommunication result;
                result = FBvCommunication;
                return result;
            }
            set
            {
                FBvCommunication = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TBvConnectionUrl BVConnectionState
        {
            get
            {
                TBvConnectionUrl result;
                result = ConnectionState;
                return result;
            }
        }
    }
}
