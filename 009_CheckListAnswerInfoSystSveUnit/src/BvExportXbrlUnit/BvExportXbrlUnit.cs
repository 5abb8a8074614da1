/*
 * Exports an audit report to inline XBRL and checks beforehand whether that export can run.
 * TBvExportXbrl keeps the storage unit given to its constructor. PreCondition and its private
 * checks inspect a storage unit for several things: a saved file name, a current report template,
 * a valid company number, a compilable report and complete signing data. It returns the failures
 * as a flag set. DoExport turns the financial years into a period table, builds an XBRL instance
 * on the lazily loaded shared project, compiles the report template into it and can also write the
 * instance document. The second namespace holds plain records for people, roles, signatures and
 * basic company data, and TXbrlSigner copies a person's names into separate fields.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace BvExportXbrlUnit
{
	[TUnitName("BvExportXbrlUnit")]
	public partial class TBvExportXbrl
	{
		/// <summary>
		/// Shared by every instance and created on first use by GetXbrlProject, so later calls
		/// reuse the same project object.
		/// </summary>
		internal static XbrlProjectUnit.TXbrlProject FXbrlProject;
		/// <summary>
		/// Shared connection object set by GetBVCommunication; it is left null after a failed Init,
		/// so the next call tries again.
		/// </summary>
		internal static BVCommunicationUnit.TBVCommunication FBVCommunication;
		/// <summary>
		/// Storage passed to the constructor; GetTaxonomyIds and DoExport read the report model,
		/// company data and templates from it.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		/// <summary>
		/// Creates the project lazily from the program path joined directly to the file name, with
		/// no separator added between the two.
		/// </summary>
		internal static XbrlProjectUnit.TXbrlProject GetXbrlProject()
		{
			if ((FXbrlProject == null))
				FXbrlProject = new XbrlProjectUnit.TXbrlProject(CyveviaSystemTypes.TMEPGlobal.ProgramPath + "Sve_Xbrl.wkx");
			return FXbrlProject;
		}
		internal void AddCommonFields(XbrlInstanceUnit.TXbrlInstance aXbrlInstance, string aCurrency)
		{
		}
		/// <summary>
		/// Loads the file as XML and runs an XPath query for elements whose id attribute equals the
		/// certificate-date field id. Exactly one match returns true, while zero or several matches
		/// show an error and return false.
		/// </summary>
		internal bool ValidateXHtml(string aFileName)
		{
			bool ValidateXHtmlResult;
			IDOMNodeSelect AIDOMNodeSelect;
			IDOMNodeList ADOMNodeList;
			object ASelectObject;
			bool IsOk = false;
			IXMLDocument ADoc = new TXMLDocument(aFileName);
			if ((ADoc != null))
			{
				// The document element's DOM node must support XPath selection; if it does not,
				// control falls through to the generic error below and the result stays false.
				if (Borland.Vcl.Units.SysUtils.Supports(ADoc.GetDocumentElement().GetDOMNode(), typeof(IDOMNodeSelect).TypeHandle, out ASelectObject))
				{
					AIDOMNodeSelect = ASelectObject as IDOMNodeSelect;
					ADOMNodeList = AIDOMNodeSelect.selectNodes("//*[@id='ID_DATUM_UNDERTECKNANDE_FASTSTALLELSEINTYG']");
					// Example: one matching element gives length 1 and true; two matches give
					// length 2, which reaches the default branch and its error.
					switch (ADOMNodeList.length)
					{
						case 0:
							CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, "Fältet för datum på fastställelseintyget saknas.", "", "");
							break;
						case 1:
							IsOk = true;
							break;
						default:
							CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, "Fler än ett fält för datum på fastställelseintyget.", "", "");
							break;
					}
					ValidateXHtmlResult = IsOk;
					return ValidateXHtmlResult;
				}
			}
			// Reached only when the DOM node offers no XPath selection.
			CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, "Fel vid validering av datum på fastställelseintyg.", "", "");
			ValidateXHtmlResult = IsOk;
			return ValidateXHtmlResult;
		}
		/// <summary>
		/// Returns false at the first value whose reference is the management-report opening
		/// element but whose text is not one of the three accepted sentences. Values of every other
		/// element pass without a text check.
		/// </summary>
		internal bool ValidateXbrl(XbrlInstanceValueUnit.TXbrlInstanceValueList aInstanceValues)
		{
			XbrlInstanceValueUnit.TXbrlInstanceValue aXbrlInstanceValue;
			int I;
			int stop;
			bool ValidateXbrlResult = true;
			// Duplicate checking runs over the whole list before the loop, in the same mode
			// DoExport passes to Export.
			aInstanceValues.CheckDuplicates(XbrlPackageTypes.TXbrlHandleDuplicates.dhValidateOnlyFlands);
			for (I = 0, stop = (aInstanceValues.Count - 1); I <= stop; I++)
			{
				aXbrlInstanceValue = aInstanceValues.get_Items(I);
				// SameText with the invariant locale ignores letter case, so a sentence differing
				// only in case passes; any other wording, including extra spaces or punctuation,
				// fails.
				if (((Borland.Vcl.Units.SysUtils.SameText(aXbrlInstanceValue.ExportElementSetting.RefName, "se-gen-base:LopandeBokforingenAvslutasMening", TLocaleOptions.loInvariantLocale) && (!Borland.Vcl.Units.SysUtils.SameText(aXbrlInstanceValue.Value, "Styrelsen och verkställande direktören avger följande årsredovisning", TLocaleOptions.loInvariantLocale) && !Borland.Vcl.Units.SysUtils.SameText(aXbrlInstanceValue.Value, "Likvidatorn avger följande årsredovisning", TLocaleOptions.loInvariantLocale))) && !Borland.Vcl.Units.SysUtils.SameText(aXbrlInstanceValue.Value, "Styrelsen avger följande årsredovisning", TLocaleOptions.loInvariantLocale)))
				{
					// The message quotes the rejected text and lists the accepted variants so the
					// user can correct the wording.
					CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, ("Inledningen av förvaltningsberättelsen följer inte taxonomin: \"" + aXbrlInstanceValue.Value) + "\".", "Enligt taxonomin ska inledningen av årsredovisningen vara en av följande varianter:\r\n" + "\"Styrelsen och verkställande direktören avger följande årsredovisning\"\r\n" + "\"Styrelsen avger följande årsredovisning\"\r\n" + "\"Likvidatorn avger följande årsredovisning\"", "");
					ValidateXbrlResult = false;
					// Only the first offending value is reported; later values are not checked
					// once the result is false.
					break;
				}
			}
			return ValidateXbrlResult;
		}
		public bool GetSignerName(ref string aFirstName, ref string aLastName)
		{
			return false;
		}
		/// <summary>
		/// Returns a one-element array whose taxonomy id comes from the report's parent-company
		/// flag. It holds -1 when no report model exists, and DoExport only looks at the first
		/// element.
		/// </summary>
		public int[] GetTaxonomyIds()
		{
			int[] GetTaxonomyIdsResult;
			AuditReportSveDocumentUnit.TMvAuditReportSveModel AAuditReportSveModel;
			GetTaxonomyIdsResult = new int[1];
			// The report model is looked up for the year string from MakeYearsStr(1) and the form
			// id fixed by the model class, the same lookup DoExport and IsSignatureInfoMissing
			// use.
			AAuditReportSveModel = AuditReportSveDocumentUnit.TMvAuditReportSveModel.GetAuditReportModel(AuditReportSveDocumentUnit.TMvAuditReportSveModel.MetaTMvAuditReportSveModel.Instance, FAppStorageUnit, CompDataUnit.TCompData.MakeYearsStr(1), (AuditReportSveDocumentUnit.TMvAuditReportSveModel.MetaTMvAuditReportSveModel.Instance.HardCodedFormId()));
			if ((AAuditReportSveModel != null))
			{
				// The value at the parent-company address is cast to a boolean model; any other
				// model type there raises an invalid cast.
				if (((MvModelUnit.TBoolMd)(AAuditReportSveModel.GetModelWithAddress("parent-company"))).Value)
				{
					GetTaxonomyIdsResult[0] = 65; // Taxonomy_2020_rarc
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.MetaTLog.Instance, "{662A9593-D92A-43D9-8149-C6725DF1B3C6}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "GetTaxonomyIds - Taxonomy_2020_rarc");
				}
				else
				{
					GetTaxonomyIdsResult[0] = 64; // Taxonomy_2020_rar
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.MetaTLog.Instance, "{71FF3E33-0D9B-49FA-B375-6DBB882C9706}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "GetTaxonomyIds - Taxonomy_2020_rar");
				}
			}
			else
			{
				GetTaxonomyIdsResult[0] = -1; // Undefined taxonomy
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.MetaTLog.Instance, "{99BC6DED-E585-4F6F-B19A-EEBB6D6932A0}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "GetTaxonomyIds - Undefined taxonomy");
			}
			return GetTaxonomyIdsResult;
		}
		/// <summary>
		/// Returns the first word-processor model whose Identifier lies in the inclusive range
		/// StartId to StopId and whose template id matches, or null when none does. Example: with
		/// 100 and 199, a matching template with Identifier 150 is returned, while one with 200 is
		/// skipped.
		/// </summary>
		[TMethod(4u)]
		internal static WordProcessorModelUnit.TWordProcessorModel FindWpModelInRange(TBvExportXbrl.MetaTBvExportXbrl Self, BaseAppStorageUnit.TBaseAppStorageUnit BaseAppStorageUnit, string TemplateDocIdGuid, int StartId, int StopId)
		{
			int i;
			int stop;
			AuditStorageUnit.TAuditStorageUnit AAuditStorageUnit;
			WordProcessorModelUnit.TWordProcessorModel AModel;
			WordProcessorModelUnit.TWordProcessorModel ModelWpModelInRange = null;
			// The storage must be an audit storage unit; the direct cast throws for any other
			// type.
			AAuditStorageUnit = ((AuditStorageUnit.TAuditStorageUnit)(BaseAppStorageUnit));
			for (i = 0, stop = (((TorvaVio.TMEPModelManager)(AAuditStorageUnit.WpModelManager)).ModelsCount - 1); i <= stop; i++)
			{
				AModel = AAuditStorageUnit.WpModelManager.get_Models(i);
				// CompareOrdinal is case-sensitive, so ids that differ only in letter case do not
				// match.
				if (((StartId <= AModel.Identifier) && (AModel.Identifier <= StopId)) && (string.CompareOrdinal(AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(AModel).TemplateDocIdGuid, TemplateDocIdGuid) == 0))
				{
					ModelWpModelInRange = AModel;
					break;
				}
			}
			return ModelWpModelInRange;
		}
		/// <summary>
		/// Keeps the storage for the instance methods; the static methods take their storage as a
		/// parameter instead.
		/// </summary>
		public TBvExportXbrl(BaseAppStorageUnit.TBaseAppStorageUnit aStorageUnit)
		{
			FAppStorageUnit = aStorageUnit;
		}
		/// <summary>
		/// Builds a flag set of reasons the export cannot start, where an empty set means no check
		/// failed. A null JSON result sets only the no-connection flag. No connection together with
		/// code "4005" sets only the company-missing flag. In every other case, including no
		/// connection with another code, each local check below runs and can add its flag, so
		/// several flags may be set at once.
		/// </summary>
		[TMethod(4u)]
		public static TXbrlErrors PreCondition(TBvExportXbrl.MetaTBvExportXbrl Self, BaseAppStorageUnit.TBaseAppStorageUnit BaseAppStorageUnit, bool HaveConnection, JsonUnit.IJsonObject JssonResult)
		{
			AuditStorageUnit.TAuditStorageUnit AAuditStorageUnit;
			TXbrlErrors PreConditionResult = default;
			AAuditStorageUnit = ((AuditStorageUnit.TAuditStorageUnit)(BaseAppStorageUnit));
			if ((JssonResult == null))
				PreConditionResult |= TXbrlErrors.xeNoConnectionWithBV;
			else if (((!HaveConnection && (JssonResult != null)) && (string.CompareOrdinal(JssonResult.GetValue("kod"), "4005") == 0)))
				PreConditionResult |= TXbrlErrors.xeCompanyDontExistAtBV;
			else
			{
				if (string.IsNullOrEmpty(AAuditStorageUnit.FileName))
					PreConditionResult |= TXbrlErrors.xeAuditFileNotSaved;
				// A missing template also counts as an old report, because HasXbrlContentFields
				// returns false for a null model.
				if (!HasXbrlContentFields(AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(AAuditStorageUnit, "{D82E8D5B-762A-485E-8CA5-D9269DF49EE7}")))
					PreConditionResult |= TXbrlErrors.xeOldAuditReport;
				if (!IsCompanySsnValid(AAuditStorageUnit))
					PreConditionResult |= TXbrlErrors.xeCompanySSNIsWrong;
				// The report counts as connected only when its template exists and is not marked
				// DoNotCompile.
				if (IsAuditReportUnconnected(AAuditStorageUnit))
					PreConditionResult |= TXbrlErrors.xeAuditReportUnconnected;
				if (IsSignatureInfoMissing(AAuditStorageUnit))
					PreConditionResult |= TXbrlErrors.xeAuditReportSignatureDateMissing;
			}
			return PreConditionResult;
		}
		/// <summary>
		/// Creates the shared communication object lazily. If Init returns false, the object is
		/// freed and the field cleared, so the caller gets null and a later call starts over. If
		/// Init throws, the field is cleared the same way and the exception is rethrown.
		/// </summary>
		public static BVCommunicationUnit.TBVCommunication GetBVCommunication()
		{
			if ((FBVCommunication == null))
			{
				FBVCommunication = new BVCommunicationUnit.TBVCommunication();
				try
				{
					if ((!FBVCommunication.Init()))
					{
						// FreeAndNil needs an object variable by reference, so the field goes
						// through a local that is freed and cleared, then copied back as null.
						object ABVCommunication = FBVCommunication;
						Borland.Vcl.Units.SysUtils.FreeAndNil(ref ABVCommunication);
						FBVCommunication = ABVCommunication as BVCommunicationUnit.TBVCommunication;
					}
				}
				catch
				{
					object ABVCommunication = FBVCommunication;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref ABVCommunication);
					FBVCommunication = ABVCommunication as BVCommunicationUnit.TBVCommunication;
					throw;
				}
			}
			return FBVCommunication;
		}
		/// <summary>
		/// Writes the iXBRL file and, when a name is given, the instance document. Returns the
		/// compile result, or false when the report model cannot be found. aTaxonomyIds needs at
		/// least one element, because its first entry decides on the extra segment and namespace.
		/// </summary>
		public bool DoExport(int[] aTaxonomyIds, string aCurrency, string aOutputiXbrlFilename, string aOutputInstanceDocumentFilename = "", bool aHightLightXbrl = false, bool aIncludeAuditReport = true)
		{
			TDateTime[][] periodDates;
			int i;
			int I;
			XbrlPackageTypes.TXbrlPeriod ALocalPeriod;
			int stop;
			string ADateStr;
			XbrlInstanceUnit.TXbrlInstance aXbrlInstance;
			bool DoExportResult = false;
			DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel;
			DocumentGeneratorModelUnit.TReportCompilerSettings CompilerSettings;
			AuditReportSveDocumentUnit.TMvAuditReportSveModel ModelNoneFilterAuditReportSveModel;
			CYVEVIADateUnit.TCyveviaDate AStartDate;
			CYVEVIADateUnit.TCyveviaDate AEndDate;

			// Six local periods, each a pair holding the start date at index 0 and the end date at
			// index 1.
			periodDates = new TDateTime[6][];
			for (I = 0; I <= 5; I++) periodDates[I] = new TDateTime[2];
			DgdModel = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(FAppStorageUnit, "{D82E8D5B-762A-485E-8CA5-D9269DF49EE7}");

			ModelNoneFilterAuditReportSveModel = AuditReportSveDocumentUnit.TMvAuditReportSveModel.GetAuditReportModel(AuditReportSveDocumentUnit.TMvAuditReportSveModel.MetaTMvAuditReportSveModel.Instance, FAppStorageUnit, CompDataUnit.TCompData.MakeYearsStr(1), (AuditReportSveDocumentUnit.TMvAuditReportSveModel.MetaTMvAuditReportSveModel.Instance.HardCodedFormId()));
			// Without the report model an error is shown and false is returned without writing any
			// file.
			if ((ModelNoneFilterAuditReportSveModel == null))
				CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 8190, "Uppgiftssidan för revisionsberättelsen är förmodigen inte skapad - gå in på den och försök igen", "", "");
			else
			{
				AStartDate = new CYVEVIADateUnit.TCyveviaDate();
				AEndDate = new CYVEVIADateUnit.TCyveviaDate();

				ALocalPeriod = XbrlPackageTypes.TXbrlPeriod.xpLocal0;
				// Financial years are numbered from 1 and fill the local periods in order. With
				// three years, rows 0 to 2 get dates and rows 3 to 5 keep default values. The
				// break after xpLocal5 caps the table at six years.
				for (i = 1, stop = CompDataUnit.TCompData.GetFinancialYearCount(FAppStorageUnit); i <= stop; i++)
				{
					// Only the date objects are used here; each call overwrites the formatted
					// string.
					CompDataUnit.TCompData.Date_XXXX_YY_ZZ(CompDataUnit.TCompData.MetaTCompData.Instance, CompDataUnit.TCompData.GetStartFinancialYear(FAppStorageUnit, i), out ADateStr, out AStartDate);
					CompDataUnit.TCompData.Date_XXXX_YY_ZZ(CompDataUnit.TCompData.MetaTCompData.Instance, CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, i), out ADateStr, out AEndDate);
					// The period value cast to int picks the row, and the date's numeric value is
					// stored in it.
					periodDates[(int)ALocalPeriod][0] = AStartDate.DelphiDateFactor;
					periodDates[(int)ALocalPeriod][1] = AEndDate.DelphiDateFactor;
					if ((ALocalPeriod == XbrlPackageTypes.TXbrlPeriod.xpLocal5))
						break;
					// The increment comes after the xpLocal5 check, so the period never steps past
					// the last slot.
					ALocalPeriod++;
				}

				// Frees the date objects last handed back by the date conversion; their numeric
				// values are already in periodDates.
				AStartDate.Free();
				AEndDate.Free();
				// The instance gets the taxonomy ids, the shared project, the period table and the
				// company id number, and the outer finally frees it.
				aXbrlInstance = new XbrlInstanceUnit.TXbrlInstance(aTaxonomyIds, GetXbrlProject(), periodDates, XbrlPackageTypes.TXBRLNumFormat.xnfNumDotComma, XbrlPackageTypes.TXBRLDateFormat.xdfNone, CompDataUnit.TCompData.GetCompanyIdNo(FAppStorageUnit));

				// The report model's createxbrl flag is raised for the compile and cleared again
				// in the finally block, so it never stays set after an exception.
				try
				{
					((MvModelUnit.TBoolMd)(ModelNoneFilterAuditReportSveModel.GetModelWithAddress("createxbrl"))).Value = true;
					// The title is the company id number and firm name followed by the report
					// label.
					aXbrlInstance.iXbrlMetadata.DocumentTitle = Borland.Vcl.Units.SysUtils.Format("%s %s - Revisionsberättelse", new object[] { CompDataUnit.TCompData.GetCompanyIdNo(FAppStorageUnit), CompDataUnit.TCompData.GetFirmName(FAppStorageUnit) });
					aXbrlInstance.iXbrlMetadata.AddMetaData("programvara", "Solritia Dalnovik Revision");
					aXbrlInstance.iXbrlMetadata.AddMetaData("programversion", AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Visual);
					AddCommonFields(aXbrlInstance, aCurrency);
					// Taxonomy id 65 additionally gets the general-information segment and its
					// namespace.
					if ((aTaxonomyIds[0] == 65))
					{
						aXbrlInstance.ContextSegments.AddSegment("se-gen-base:RedovisningInformationGenerellSegment");
						aXbrlInstance.AddNameSpace("se-gen-base", "http://www.taxonomier.se/se/fr/gen-base/2020-12-01");
					}
					// The settings point the compiler at the instance and the iXBRL output file,
					// with highlighting as requested; they are freed even when compiling throws.
					CompilerSettings = new DocumentGeneratorModelUnit.TReportCompilerSettings(null, aXbrlInstance, JavaInterfaceTypesUnit.TCompileTarget.ctApplet, aOutputiXbrlFilename, aHightLightXbrl, 0);
					try
					{
						DoExportResult = DgdModel.CompileDoc(CompilerSettings);
					}
					finally
					{
						CompilerSettings.Free();
					}
					// The instance document is written only when a file name is given, using the
					// same duplicate mode as ValidateXbrl.
					if (!string.IsNullOrEmpty(aOutputInstanceDocumentFilename))
						aXbrlInstance.Export(aOutputInstanceDocumentFilename, "", XbrlPackageTypes.TXbrlHandleDuplicates.dhValidateOnlyFlands);
				}
				finally
				{
					((MvModelUnit.TBoolMd)(ModelNoneFilterAuditReportSveModel.GetModelWithAddress("createxbrl"))).Value = false;
					aXbrlInstance.Free();
				}
			}
			return DoExportResult;
		}
		/// <summary>
		/// Free and the class helpers below hand off to TObjectHelper for the usual object-lifetime
		/// and type-information calls.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(TBvExportXbrl.MetaTBvExportXbrl Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(TBvExportXbrl.MetaTBvExportXbrl Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(TBvExportXbrl.MetaTBvExportXbrl Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static System.Type ClassInfo(TBvExportXbrl.MetaTBvExportXbrl Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(TBvExportXbrl.MetaTBvExportXbrl Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TBvExportXbrl.MetaTBvExportXbrl Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(TBvExportXbrl.MetaTBvExportXbrl Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs the unit's class constructor before this type is first used, so unit-level
		/// initialization comes first.
		/// </summary>
		static TBvExportXbrl()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.BvExportXbrlUnit).TypeHandle);
		}
		private static bool IsAuditReportUnconnected([In] AuditStorageUnit.TAuditStorageUnit aAuditStorageUnit)
		{
			DocumentGeneratorModelUnit.TDocumentGeneratorModel ADgdModel = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(aAuditStorageUnit, "{D82E8D5B-762A-485E-8CA5-D9269DF49EE7}");
			// A template marked DoNotCompile counts as unconnected, and so does a missing
			// template.
			if ((ADgdModel != null))
				return ADgdModel.DoNotCompile;
			else
				return true;
		}
		/// <summary>
		/// Returns true when the report model is missing, when the signing date or place is empty,
		/// or when any signer row has an empty first or second column. A signer list with no rows
		/// passes.
		/// </summary>
		private static bool IsSignatureInfoMissing([In] AuditStorageUnit.TAuditStorageUnit aAuditStorageUnit)
		{
			int I;
			int stop;
			MvModelUnit.TGridMd ASignerList;
			AuditReportSveDocumentUnit.TMvAuditReportSveModel AAuditReportSveModel;
			bool IsMissing = false;
			AAuditReportSveModel = AuditReportSveDocumentUnit.TMvAuditReportSveModel.GetAuditReportModel(AuditReportSveDocumentUnit.TMvAuditReportSveModel.MetaTMvAuditReportSveModel.Instance, aAuditStorageUnit, CompDataUnit.TCompData.MakeYearsStr(1), (AuditReportSveDocumentUnit.TMvAuditReportSveModel.MetaTMvAuditReportSveModel.Instance.HardCodedFormId()));
			if ((AAuditReportSveModel != null))
			{
				if (string.IsNullOrEmpty(((MvModelUnit.TStrMd)(AAuditReportSveModel.GetModelWithAddress("sign-date-input-str"))).Value))
					IsMissing = true;
				else if (string.IsNullOrEmpty(((MvModelUnit.TStrMd)(AAuditReportSveModel.GetModelWithAddress("sign-place"))).Value))
					IsMissing = true;
				else
				{
					ASignerList = ((MvModelUnit.TGridMd)(AAuditReportSveModel.GetModelWithAddress("signer-list")));
					// Example: with two signers where row 1 lacks column 1, the loop stops at I =
					// 1 and reports the data as missing.
					for (I = 0, stop = (ASignerList.RowCount() - 1); I <= stop; I++)
					{
						if (string.IsNullOrEmpty(((MvModelUnit.TStrMd)(ASignerList.GetCell(0, I))).Value) || string.IsNullOrEmpty(((MvModelUnit.TStrMd)(ASignerList.GetCell(1, I))).Value))
						{
							IsMissing = true;
							break;
						}
					}
				}
			}
			else
				IsMissing = true;
			return IsMissing;
		}
		private static bool HasXbrlContentFields(DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel)
		{
			TreeNodeDataUnit.TTreeNodeData ANode;
			bool HasFields = false;
			// Returns false when the model or node is absent or has no XBRL content fields, and
			// PreCondition then flags an old audit report.
			if ((DgdModel == null))
				return HasFields;
			// Looks up a fixed node in the template tree; without that node the template is
			// treated as having no XBRL fields.
			ANode = ((TreeNodeDataUnit.TTreeNodeData)(DgdModel.DGDStream.RootTreeNodeData)).FindNodeById("{48A32182-16A8-47DD-BD34-56FB945629A4}");
			if ((ANode != null))
			{
				DgdXbrlFieldUnit.TDgdXbrlFieldList AFields = ANode.GetXbrlContentFields();
				HasFields = AFields.Count > 0;
			}
			return HasFields;
		}
		/// <summary>
		/// Removes hyphens from the company id number and validates the rest with CheckSsn; a null
		/// or empty number is invalid without that call.
		/// </summary>
		private static bool IsCompanySsnValid([In] AuditStorageUnit.TAuditStorageUnit aAuditStorageUnit)
		{
			bool IsValid = false;
			string ACompanyIdNo = CompDataUnit.TCompData.GetCompanyIdNo(aAuditStorageUnit);
			if (!string.IsNullOrEmpty(ACompanyIdNo))
			{
				// Example: "123456-7890" becomes "1234567890" before validation.
				ACompanyIdNo = Borland.Vcl.Units.SysUtils.StringReplace(ACompanyIdNo, "-", "", TReplaceFlags.rfReplaceAll);
				IsValid = SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref ACompanyIdNo, false);
			}
			return IsValid;
		}
	}
}
namespace BvBasicInformationUnit
{
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("BvBasicInformationUnit")]
	public struct TXbrlFunktion
	{
		public string Kod;
		public string Text;
		static TXbrlFunktion()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.BvBasicInformationUnit).TypeHandle);
		}
	}
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("BvBasicInformationUnit")]
	public struct TXbrlPers
	{
		public string Fornamn;
		public string Namn;
		public string Personnummer;
		public string AnnanIdentitet;
		/// <summary>
		/// Roles held by the person; copying the struct copies the array reference, not its
		/// elements.
		/// </summary>
		public TXbrlFunktion[] Funktioner;
		static TXbrlPers()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.BvBasicInformationUnit).TypeHandle);
		}
	}
	[TUnitName("BvBasicInformationUnit")]
	public partial class TXbrlSigner
	{
		/// <summary>
		/// Copy of the record given to the constructor; the name fields below are filled from it
		/// once and are not kept in step with it afterwards.
		/// </summary>
		internal TXbrlPers FPerson;
		internal string FAnnanIdentitet;
		internal string FFornamn_Namn;
		internal string FNamn;
		internal string FFornamn;
		internal string FPersonnummer;
		public TXbrlSigner(TXbrlPers Person)
		{
			FPerson = Person;
			FAnnanIdentitet = Person.AnnanIdentitet;
			FPersonnummer = Person.Personnummer;
			// Joins first name and name with one space: "X" and "Y" give "X Y", and an empty first
			// name leaves a leading space.
			FFornamn_Namn = (Person.Fornamn + " ") + Person.Namn;
			FNamn = Person.Namn;
			FFornamn = Person.Fornamn;
		}
		/// <summary>
		/// Setting Person replaces only the stored record; Fornamn, Namn and the other fields keep
		/// the values taken at construction.
		/// </summary>
		[Browsable(false)]public TXbrlPers Person
		{
			get
			{
				TXbrlPers Result = default;
				Result = this.FPerson;
				return Result;
			}
			set
			{
				this.FPerson = value;
			}
		}
		[Browsable(false)]public string Fornamn
		{
			get
			{
				string Result = default;
				Result = this.FFornamn;
				return Result;
			}
			set
			{
				this.FFornamn = value;
			}
		}
		[Browsable(false)]public string Namn
		{
			get
			{
				string Result = default;
				Result = this.FNamn;
				return Result;
			}
			set
			{
				this.FNamn = value;
			}
		}
		[Browsable(false)]public string Personnummer
		{
			get
			{
				string Result = default;
				Result = this.FPersonnummer;
				return Result;
			}
			set
			{
				this.FPersonnummer = value;
			}
		}
		[Browsable(false)]public string AnnanIdentitet
		{
			get
			{
				string Result = default;
				Result = this.FAnnanIdentitet;
				return Result;
			}
			set
			{
				this.FAnnanIdentitet = value;
			}
		}
		/// <summary>
		/// Setting Fornamn or Namn does not rebuild this combined value; only its own setter
		/// changes it.
		/// </summary>
		[Browsable(false)]public string Fornamn_Namn
		{
			get
			{
				string Result = default;
				Result = this.FFornamn_Namn;
				return Result;
			}
			set
			{
				this.FFornamn_Namn = value;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(TXbrlSigner.MetaTXbrlSigner Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(TXbrlSigner.MetaTXbrlSigner Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(TXbrlSigner.MetaTXbrlSigner Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static System.Type ClassInfo(TXbrlSigner.MetaTXbrlSigner Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(TXbrlSigner.MetaTXbrlSigner Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TXbrlSigner.MetaTXbrlSigner Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(TXbrlSigner.MetaTXbrlSigner Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TXbrlSigner()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.BvBasicInformationUnit).TypeHandle);
		}
	}

	[StructLayout(LayoutKind.Auto)]
	[TUnitName("BvBasicInformationUnit")]
	public struct TSignature
	{
		public string FirstName;
		public string LastName;
		static TSignature()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.BvBasicInformationUnit).TypeHandle);
		}
	}
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("BvBasicInformationUnit")]
	public struct TXbrlBasicInformation
	{
		public string Namn;
		public string Status;
		/// <summary>
		/// Company representatives as person records, each with its own role list.
		/// </summary>
		public TXbrlPers[] Foretradare;
		public TDateTime RakenskapsperiodStart;
		public TDateTime RakenskapsperiodSlut;
		public bool KravPaRevisionsberattelse;
		static TXbrlBasicInformation()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.BvBasicInformationUnit).TypeHandle);
		}
	}

}
