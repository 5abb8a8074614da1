/*
 * Reads an SIE text file into a TSieModel and records every problem found as a message, graded up
 * to critical. Read loads the file's lines and reloads them as code page 437 when the head
 * declares PC8 and no byte-order mark is present. It then hands each line to ReadLine, which
 * splits the line into fields and dispatches on the tag to the Read* helpers. Those helpers write
 * into FModel and report through Add, which stamps each message with FLineNumber. Vouchers need a
 * fixed order of lines: #VER, then "{", the row records, then "}", tracked by the voucher state
 * fields. A #RAR line must come before any balance or voucher that refers to its year or date,
 * because years are looked up as soon as those lines are read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using SieModelJournalEntryUnit;
using SieModelLedgerEntryUnit;
using SieModelPart2Unit;
using SieModelUnit;
using SieReaderMessagesUnit;
using SieReaderStringListUnit;
using SieReaderTypesUnit;

namespace SieReaderUnit
{
	/// <summary>
	/// Reads an SIE file (types 1-4) into a TSieModel: the file's and company's data, the chart of
	/// accounts, the dimensions and objects, the financial years (#RAR) with their opening/closing
	/// balances (also per object), results and period balances, and the vouchers (#VER with
	/// #TRANS/#RTRANS rows and their objects). Every problem is reported in the
	/// messages; a critical error means the model must not be imported.
	/// </summary>
	[TUnitName("SieReaderUnit")]
	public class TSieReader
	{
		internal TSieReaderOptions FSieReaderOptions;
		internal string FSieFileName;
		internal TSetOfSieTypes FExpectedSieTypes;

		/// <summary>
		/// FModel and FMessages are set only for the duration of Read and are cleared in its
		/// finally block; every helper writes through them, so the helpers can only run inside
		/// Read.
		/// </summary>
		internal TSieModel FModel;
		internal TSieReaderMessages FMessages;
		/// <summary>
		/// 1-based number of the line being read. Messages added after the loop carry the number of
		/// the last line.
		/// </summary>
		internal int FLineNumber;
		/// <summary>
		/// The voucher that rows are booked to; it is null outside a voucher or when its #VER could
		/// not be placed.
		/// </summary>
		internal TJournalEntry FJournalEntry;
		/// <summary>
		/// FVoucherOpened means a #VER was read and its "{" is still awaited. FInVoucher means the
		/// reader is between "{" and "}". FSkipVoucher means rows are parsed and checked but not
		/// booked.
		/// </summary>
		internal bool FVoucherOpened;
		internal bool FInVoucher;
		internal bool FSkipVoucher;
		/// <summary>
		/// The text after the tag of the last #RTRANS line, used to recognise the #TRANS copy that
		/// follows it.
		/// </summary>
		internal string FLastRTransFields;

		public TSieReaderOptions SieReaderOptions
		{
			get { return FSieReaderOptions; }
			set { FSieReaderOptions = value; }
		}

		public string SieFileName
		{
			get { return FSieFileName; }
			set { FSieFileName = value; }
		}

		/// <summary>The SIE types the file may be of; an empty set accepts every type.</summary>
		public TSetOfSieTypes ExpectedSieTypes
		{
			get { return FExpectedSieTypes; }
			set { FExpectedSieTypes = value; }
		}

		/// <summary>
		/// Reads SieFileName into ASieModel (a new model when it is nil); AMessages gets what the
		/// reading found and belongs to the caller.
		/// </summary>
		public void Read(ref TSieModel ASieModel, out TSieReaderMessages AMessages)
		{
			// The messages object is created before any check, so the caller gets one even when
			// the file is missing.
			AMessages = new TSieReaderMessages();
			if (ASieModel == null)
				ASieModel = new TSieModel(null);
			ASieModel.SourceFileName = FSieFileName;
			FModel = ASieModel;
			FMessages = AMessages;
			// The voucher state is reset so that a second Read with the same reader starts clean.
			FJournalEntry = null;
			FVoucherOpened = false;
			FInVoucher = false;
			FSkipVoucher = false;
			FLastRTransFields = null;
			// A missing file gives a single critical error, and nothing else is read.
			if (!SysUtils.FileExists(FSieFileName))
			{
				FMessages.AddMessage(TSieMessageType.smtCriticalError, 0, "Filen " + FSieFileName + " finns inte.");
				return;
			}
			TSieReaderStringList Lines = new TSieReaderStringList();
			try
			{
				TFileStream Stream = new TFileStream(FSieFileName, TFileStream.fmOpenRead | SysUtils.fmShareDenyWrite);
				try
				{
					// The first load only has to make #FORMAT in the head findable by IsPc8.
					Lines.LoadFromStream(Stream, null);
					// A byte-order mark takes precedence over #FORMAT PC8. HasByteOrderMark moves
					// the stream position, so it is set back to 0 before the second load.
					if (IsPc8(Lines) && !HasByteOrderMark(Stream))
					{
						Stream.Position = 0;
						Lines.LoadFromStream(Stream, Encoding.GetEncoding(437));
					}
				}
				finally
				{
					Stream.Free();
				}
				for (int I = 0; I < Lines.Count; I++)
				{
					FLineNumber = I + 1;
					ReadLine(Lines[I]);
				}
				// A #VER whose "{" never came, or a "{" that was never closed, is critical once
				// the last line has been read.
				if (FVoucherOpened || FInVoucher)
					Add(TSieMessageType.smtCriticalError, "Filen slutar inuti en verifikation (avslutande } saknas).");
			}
			finally
			{
				Lines.Free();
				// The references are cleared so the reader keeps neither the caller's model nor
				// the messages after Read returns.
				FModel = null;
				FMessages = null;
			}
		}

		/// <summary>True when the file's head says #FORMAT PC8: its text is in IBM PC 8-bit (code page 437).</summary>
		internal static bool IsPc8(TSieReaderStringList ALines)
		{
			// Only the head is searched, and the scan stops at the first #VER. A #FORMAT line that
			// cannot be split is passed over. For example, "#FORMAT pc8" upper-cases to PC8 and
			// gives true.
			for (int I = 0; I < ALines.Count; I++)
			{
				string Line = SysUtils.Trim(ALines[I]);
				List<string> Fields = new List<string>();
				if (Line.StartsWith("#VER", StringComparison.OrdinalIgnoreCase))
					break;
				if (Line.StartsWith("#FORMAT", StringComparison.OrdinalIgnoreCase) && SplitFields(Line, Fields))
					return SysUtils.UpperCase(Field(Fields, 1)) == "PC8";
			}
			return false;
		}

		/// <summary>True when the stream starts with a UTF-8 or UTF-16 byte-order mark, which then gives the text's encoding.</summary>
		internal static bool HasByteOrderMark(TStream AStream)
		{
			// Up to three bytes are read from the start: EF BB BF is UTF-8, FF FE and FE FF are
			// UTF-16. The stream is left after the bytes read.
			byte[] Start = new byte[3];
			AStream.Position = 0;
			int Count = AStream.Read(ref Start, 3);
			return (Count >= 3 && Start[0] == 0xEF && Start[1] == 0xBB && Start[2] == 0xBF)
				|| (Count >= 2 && ((Start[0] == 0xFF && Start[1] == 0xFE) || (Start[0] == 0xFE && Start[1] == 0xFF)));
		}

		/// <summary>
		/// All messages of a reading pass through here, so each one carries the current line
		/// number.
		/// </summary>
		internal void Add(TSieMessageType AMessageType, string AText)
		{
			FMessages.AddMessage(AMessageType, FLineNumber, AText);
		}

		internal void ReadLine(string ALine)
		{
			// Lines are trimmed so that indented braces and rows compare exactly.
			string Line = SysUtils.Trim(ALine);
			if (Line.Length == 0)
				return;
			// A "{" counts only directly after #VER. FVoucherOpened is cleared either way, so a
			// stray "{" opens nothing, and the rows after it are then reported as outside a
			// voucher.
			if (Line == "{")
			{
				if (!FVoucherOpened)
					Add(TSieMessageType.smtError, "{ utan föregående #VER.");
				else
					FInVoucher = true;
				FVoucherOpened = false;
				return;
			}
			if (Line == "}")
			{
				if (!FInVoucher)
					Add(TSieMessageType.smtError, "} utan öppnad verifikation.");
				else
					CloseVoucher();
				return;
			}
			List<string> Fields = new List<string>();
			// A line that is not a record is an error but not a critical one; it is skipped.
			if (Line[0] != '#')
			{
				Add(TSieMessageType.smtError, "Raden är ingen SIE-post: " + Line);
				return;
			}
			// An open quote or brace leaves the fields unreliable, so the line is critical and is
			// not processed.
			if (!SplitFields(Line, Fields))
			{
				Add(TSieMessageType.smtCriticalError, "Raden kan inte delas upp i fält (citattecken eller klammer saknas): " + Line);
				return;
			}
			string Tag = SysUtils.UpperCase(Fields[0]);
			// Any record right after #VER means its "{" is missing. Rows are no longer booked to
			// that voucher, and the current line is still read normally below.
			if (FVoucherOpened)
			{
				Add(TSieMessageType.smtCriticalError, "Verifikationen saknar { efter #VER.");
				FVoucherOpened = false;
				FJournalEntry = null;
			}
			// Inside a voucher only row records are allowed; any other record there is critical
			// and is not read.
			if (FInVoucher && Tag != "#TRANS" && Tag != "#RTRANS" && Tag != "#BTRANS")
			{
				Add(TSieMessageType.smtCriticalError, "Posten " + Tag + " står inuti en verifikation.");
				return;
			}
			// Every tag other than #TRANS breaks the pairing, so only a #TRANS right after an
			// #RTRANS can be taken for its copy.
			if (Tag != "#TRANS")
				FLastRTransFields = null;
			switch (Tag)
			{
				// These records are accepted and ignored. #FORMAT has already been used by IsPc8.
				case "#FLAGGA":
				case "#FORMAT":
				case "#KSUMMA":
				case "#VALUTA":
				case "#TAXAR":
				case "#OMFATTN":
				case "#KPTYP":
				case "#PBUDGET":
					break;
				case "#DIM":
				case "#UNDERDIM":
					ReadObjectType(Tag, Fields);
					break;
				case "#OBJEKT":
					// The name is assigned to the returned object as well, so it holds the
					// declared name whether or not the object existed before.
					if (HasFields(Fields, 4))
						FModel.AddSieObjectIfNotExists(Fields[1], Fields[2], Fields[3]).ObjectName = Fields[3];
					break;
				case "#OIB":
				case "#OUB":
					ReadObjectBalance(Tag, Fields);
					break;
				case "#PROGRAM":
					// Field gives "" for absent fields, so missing optional fields set empty
					// values instead of failing.
					FModel.FileInfo.SoftwareProduct = Field(Fields, 1);
					FModel.FileInfo.SoftwareVersion = Field(Fields, 2);
					break;
				case "#GEN":
					TDateTime Created;
					// A bad #GEN date is critical, but CreatedBy is still read.
					if (ReadDate(Fields, 1, true, out Created))
						FModel.FileInfo.CreatedDate = Created;
					FModel.FileInfo.CreatedBy = Field(Fields, 2);
					break;
				case "#PROSA":
					FModel.FileInfo.Comment = Field(Fields, 1);
					break;
				case "#SIETYP":
					ReadSieType(Fields);
					break;
				case "#FNR":
					FModel.Company.Id = Field(Fields, 1);
					break;
				case "#ORGNR":
					ReadOrganizationalNumber(Fields);
					break;
				case "#ADRESS":
					FModel.Company.Contact = Field(Fields, 1);
					FModel.Company.AddressLine1 = Field(Fields, 2);
					FModel.Company.PostAddress = Field(Fields, 3);
					FModel.Company.Telephone = Field(Fields, 4);
					break;
				case "#FNAMN":
					FModel.Company.Name = Field(Fields, 1);
					break;
				case "#BKOD":
					int BranchCode;
					// NumberStyles.None allows digits only, so "-5", " 5" or an empty field gives
					// a warning and leaves BranchCode unchanged.
					if (int.TryParse(Field(Fields, 1), NumberStyles.None, CultureInfo.InvariantCulture, out BranchCode))
						FModel.Company.BranchCode = BranchCode;
					else
						Add(TSieMessageType.smtWarning, "Branschkoden (#BKOD) är inget tal: " + Field(Fields, 1));
					break;
				case "#FTYP":
					FModel.Company.CompanyType = Field(Fields, 1);
					break;
				case "#RAR":
					ReadFinancialYear(Fields);
					break;
				case "#KONTO":
					if (HasFields(Fields, 3))
						FModel.AddAccountIfNotExists(Fields[1], Fields[2]).AccountName = Fields[2];
					break;
				case "#KTYP":
					ReadAccountType(Fields);
					break;
				case "#ENHET":
					if (HasFields(Fields, 3))
						GetAccount(Fields[1]).UnitOfMeasure = Fields[2];
					break;
				case "#SRU":
					ReadSru(Fields);
					break;
				case "#IB":
				case "#UB":
				case "#RES":
					ReadYearBalance(Tag, Fields);
					break;
				case "#PSALDO":
					ReadPeriodBalance(Fields);
					break;
				case "#VER":
					ReadVoucher(Fields);
					break;
				case "#TRANS":
				case "#RTRANS":
				case "#BTRANS":
					ReadVoucherRow(Tag, Fields, Line);
					break;
				default:
					// Unknown records are only warnings, so they do not block the import.
					Add(TSieMessageType.smtWarning, "Okänd post " + Tag + " hoppas över.");
					break;
			}
		}

		/// <summary>
		/// Splits a line into its fields: blank-separated words, "quoted" texts (\" is a quote inside
		/// one) and {object lists}, each list one field with its braces. False when a quote or a
		/// brace is left open.
		/// </summary>
		internal static bool SplitFields(string ALine, List<string> AFields)
		{
			int I = 0;
			int N = ALine.Length;
			while (true)
			{
				while (I < N && (ALine[I] == ' ' || ALine[I] == '\t'))
					I++;
				if (I >= N)
					return true;
				if (ALine[I] == '"')
				{
					StringBuilder Text = new StringBuilder();
					I++;
					while (I < N && ALine[I] != '"')
					{
						// A backslash is dropped only before a quote; any other backslash stays in
						// the text.
						if (ALine[I] == '\\' && I + 1 < N && ALine[I + 1] == '"')
							I++;
						Text.Append(ALine[I]);
						I++;
					}
					// The end of the line came before the closing quote. Fields already added stay
					// in AFields.
					if (I >= N)
						return false;
					I++;
					AFields.Add(Text.ToString());
				}
				else if (ALine[I] == '{')
				{
					// An object list runs to the first "}" after its brace, whatever quotes lie in
					// between.
					int Close = ALine.IndexOf('}', I);
					if (Close < 0)
						return false;
					AFields.Add(ALine.Substring(I, Close - I + 1));
					I = Close + 1;
				}
				else
				{
					// An unquoted word ends only at a blank or tab, so a quote or brace inside it
					// stays part of the word.
					int Start = I;
					while (I < N && ALine[I] != ' ' && ALine[I] != '\t')
						I++;
					AFields.Add(ALine.Substring(Start, I - Start));
				}
			}
		}

		internal static string Field(List<string> AFields, int AIndex)
		{
			return AIndex < AFields.Count ? AFields[AIndex] : "";
		}

		internal bool HasFields(List<string> AFields, int ACount)
		{
			if (AFields.Count >= ACount)
				return true;
			// AFields[0] exists, because ReadLine splits only lines that start with "#".
			Add(TSieMessageType.smtCriticalError, "Posten " + AFields[0] + " saknar fält.");
			return false;
		}

		internal bool ReadAmount(List<string> AFields, int AIndex, bool ARequired, out Currency AAmount)
		{
			AAmount = 0m;
			string Text = Field(AFields, AIndex);
			// An absent optional amount gives 0 and succeeds. An absent required one fails the
			// parse below.
			if (Text.Length == 0 && !ARequired)
				return true;
			decimal Value;
			// Only a leading sign and a decimal point are allowed, in invariant culture:
			// "-1234.50" is read, while "1 234,50" and "1e3" are critical.
			if (decimal.TryParse(Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out Value))
			{
				AAmount = Value;
				return true;
			}
			Add(TSieMessageType.smtCriticalError, "Beloppet \"" + Text + "\" i posten " + AFields[0] + " kan inte läsas.");
			return false;
		}

		/// <summary>A date field YYYYMMDD; an absent optional date gives 0.</summary>
		internal bool ReadDate(List<string> AFields, int AIndex, bool ARequired, out TDateTime ADate)
		{
			// A date of 0 means "not given". ReadVoucherRow then takes the voucher's date instead.
			ADate = 0;
			string Text = Field(AFields, AIndex);
			if (Text.Length == 0 && !ARequired)
				return true;
			DateTime Value;
			// Exactly eight digits are required; a dashed or six-digit form is critical.
			if (DateTime.TryParseExact(Text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out Value))
			{
				ADate = Value;
				return true;
			}
			Add(TSieMessageType.smtCriticalError, "Datumet \"" + Text + "\" i posten " + AFields[0] + " kan inte läsas.");
			return false;
		}

		internal bool ReadInt(List<string> AFields, int AIndex, out int AValue)
		{
			// A leading sign is allowed, so year numbers such as -1 are read.
			if (int.TryParse(Field(AFields, AIndex), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out AValue))
				return true;
			Add(TSieMessageType.smtCriticalError, "Talet \"" + Field(AFields, AIndex) + "\" i posten " + AFields[0] + " kan inte läsas.");
			return false;
		}

		/// <summary>The account with this id; one the chart (#KONTO) lacks is added and marked as added automatically.</summary>
		internal TAccount GetAccount(string AAccountId)
		{
			TAccount Result = FModel.AccountCollection.FindAccountById(AAccountId);
			if (Result == null)
			{
				Result = FModel.AddAccountIfNotExists(AAccountId, "");
				Result.IsAutomaticAddedAccount = true;
				Add(TSieMessageType.smtWarning, "Kontot " + AAccountId + " saknas i kontoplanen och läggs till.");
			}
			return Result;
		}

		internal void ReadSieType(List<string> AFields)
		{
			int SieType;
			// Example: #SIETYP 4 gives ordinal 3 and bit 8. With ExpectedSieTypes 10 (SIE 2 and
			// 4), 10 & 8 is non-zero, so the type is accepted. #SIETYP 3 gives 10 & 4 = 0, which
			// is critical. The model's type is set in both cases.
			if (!HasFields(AFields, 2) || !ReadInt(AFields, 1, out SieType))
				return;
			if (SieType < 1 || SieType > 4)
			{
				Add(TSieMessageType.smtCriticalError, "SIE-typen " + SieType.ToString() + " finns inte.");
				return;
			}
			FModel.SieType = (SieWriterTypesUnit.TSieType)(SieType - 1);
			if (FExpectedSieTypes != 0 && ((int)FExpectedSieTypes & (1 << (SieType - 1))) == 0)
				Add(TSieMessageType.smtCriticalError, "Filen är av SIE-typ " + SieType.ToString() + ", som inte kan läsas här.");
		}

		internal void ReadOrganizationalNumber(List<string> AFields)
		{
			string Number = Field(AFields, 1);
			// The number must be six digits, a dash and four digits. Otherwise it is kept only in
			// InvalidOrganizationalNumber, and OrganizationalNumber is left unchanged.
			if (Regex.IsMatch(Number, "^[0-9]{6}-[0-9]{4}$"))
				FModel.Company.OrganizationalNumber = Number;
			else
			{
				FModel.Company.InvalidOrganizationalNumber = Number;
				Add(TSieMessageType.smtWarning, "Organisationsnumret \"" + Number + "\" har inte formen NNNNNN-NNNN.");
			}
			FModel.Company.AcquisitionNumber = Field(AFields, 2);
			FModel.Company.ActivityNumber = Field(AFields, 3);
		}

		internal void ReadFinancialYear(List<string> AFields)
		{
			int YearAlias;
			TDateTime BeginningDate, EndDate;
			// The checks short-circuit, so only the first failure is reported for the line.
			if (!HasFields(AFields, 4) || !ReadInt(AFields, 1, out YearAlias)
				|| !ReadDate(AFields, 2, true, out BeginningDate) || !ReadDate(AFields, 3, true, out EndDate))
				return;
			// A repeated year number is critical, and the first definition is kept. Equal
			// beginning and end dates are accepted.
			if (FModel.FinancialYearCollection.FindFinancialYearByYearAlias(YearAlias) != null)
			{
				Add(TSieMessageType.smtCriticalError, "Räkenskapsår " + YearAlias.ToString() + " (#RAR) finns redan.");
				return;
			}
			if (EndDate.Value < BeginningDate.Value)
			{
				Add(TSieMessageType.smtCriticalError, "Räkenskapsår " + YearAlias.ToString() + " slutar före sin början.");
				return;
			}
			FModel.AddFinancialYear(YearAlias, BeginningDate, EndDate);
		}

		internal void ReadAccountType(List<string> AFields)
		{
			if (!HasFields(AFields, 3))
				return;
			TAccount Account = GetAccount(AFields[1]);
			// The match is case-insensitive. An unknown type is an error that leaves the account's
			// type unchanged, though the account is still added if it was missing.
			switch (SysUtils.UpperCase(AFields[2]))
			{
				case "T":
					Account.AccountType = TAccountType.atBalanceSheet;
					break;
				case "S":
					Account.AccountType = TAccountType.atAssetAccount;
					break;
				case "I":
					Account.AccountType = TAccountType.atIncomeStatement;
					break;
				case "K":
					Account.AccountType = TAccountType.atCostAccount;
					break;
				default:
					Add(TSieMessageType.smtError, "Kontotypen \"" + AFields[2] + "\" för konto " + AFields[1] + " finns inte (T, S, I eller K).");
					break;
			}
		}

		/// <summary>An account has up to three SRU codes, in the order the file gives them.</summary>
		internal void ReadSru(List<string> AFields)
		{
			int Code;
			if (!HasFields(AFields, 3) || !ReadInt(AFields, 2, out Code))
				return;
			TAccount Account = GetAccount(AFields[1]);
			// The count tells which slot is next. Example: codes 7201, 7202, 7203 and 7204 fill
			// SRU1 to SRU3; the fourth gives a warning and does not raise the count.
			switch (Account.SRUAssignmentCount)
			{
				case 0:
					Account.SRU1 = Code;
					break;
				case 1:
					Account.SRU2 = Code;
					break;
				case 2:
					Account.SRU3 = Code;
					break;
				default:
					Add(TSieMessageType.smtWarning, "Konto " + AFields[1] + " har fler än tre SRU-koder; koden " + Code.ToString() + " hoppas över.");
					return;
			}
			Account.SRUAssignmentCount++;
		}

		/// <summary>
		/// The year number is always field 1. On a null result the critical error has already been
		/// reported, and callers just return.
		/// </summary>
		internal TFinancialYear GetFinancialYear(List<string> AFields)
		{
			int YearAlias;
			if (!ReadInt(AFields, 1, out YearAlias))
				return null;
			TFinancialYear Result = FModel.FinancialYearCollection.FindFinancialYearByYearAlias(YearAlias);
			if (Result == null)
				Add(TSieMessageType.smtCriticalError, "Posten " + AFields[0] + " gäller räkenskapsår " + YearAlias.ToString() + ", som inte finns (#RAR).");
			return Result;
		}

		/// <summary>#IB, #UB and #RES: year number, account, amount [, quantity].</summary>
		internal void ReadYearBalance(string ATag, List<string> AFields)
		{
			Currency Amount, Quantity;
			// The amounts are checked before the year is looked up, so a bad amount is reported
			// even for an unknown year.
			if (!HasFields(AFields, 4) || !ReadAmount(AFields, 3, true, out Amount) || !ReadAmount(AFields, 4, false, out Quantity))
				return;
			TFinancialYear Year = GetFinancialYear(AFields);
			if (Year == null)
				return;
			TAccount Account = GetAccount(AFields[2]);
			if (ATag == "#IB")
				Year.AddOpeningBalance(Account.AccountId, Amount, Quantity, Account.UnitOfMeasure);
			else if (ATag == "#UB")
				Year.AddClosingBalance(Account.AccountId, Amount, Quantity, Account.UnitOfMeasure);
			else
				Year.AddResultAccount(Account.AccountId, Amount, Quantity, Account.UnitOfMeasure);
		}

		/// <summary>#PSALDO: year number, period (YYYYMM), account, {objects}, amount [, quantity]; the balance is the account's own or, with objects, that of the objects.</summary>
		internal void ReadPeriodBalance(List<string> AFields)
		{
			Currency Amount, Quantity;
			List<TSieObject> Objects;
			// The period in field 2 is stored as given and is not checked. An empty list {} gives
			// no associations, so the balance is the account's own.
			if (!HasFields(AFields, 6) || !ReadAmount(AFields, 5, true, out Amount) || !ReadAmount(AFields, 6, false, out Quantity)
				|| !ReadObjectList(AFields, 4, out Objects))
				return;
			TFinancialYear Year = GetFinancialYear(AFields);
			if (Year == null)
				return;
			// The balance is created first, so its UniqueId2 exists for the associations that link
			// it to each object.
			TBalance Balance = Year.AddBalance(GetAccount(AFields[3]).AccountId, Amount, Quantity, AFields[2]);
			foreach (TSieObject SieObject in Objects)
			{
				TBalanceObjectAssociation Association = new TBalanceObjectAssociation();
				Association.SieObjectUniqueId2 = SieObject.UniqueId2;
				Association.BalanceUniqueId2 = Balance.UniqueId2;
				FModel.BalanceObjectAssociationList.Add(Association);
			}
		}

		/// <summary>#DIM: dimension, name; #UNDERDIM: dimension, name, parent dimension.</summary>
		internal void ReadObjectType(string ATag, List<string> AFields)
		{
			// #DIM needs three fields and #UNDERDIM four. A dimension already present is found by
			// id and takes the latest name.
			if (!HasFields(AFields, ATag == "#DIM" ? 3 : 4))
				return;
			TSieObjectType ObjectType = FModel.SieObjectTypeCollection.FindSieObjectType(AFields[1]);
			if (ObjectType == null)
			{
				ObjectType = new TSieObjectType();
				ObjectType.ObjectTypeId = AFields[1];
				FModel.SieObjectTypeCollection.Add(ObjectType);
			}
			ObjectType.ObjectTypeName = AFields[2];
			if (ATag == "#UNDERDIM")
				ObjectType.ParentObjectTypeId = AFields[3];
		}

		/// <summary>
		/// An object list {dimension object ...}: the objects it names, in its order. An object the
		/// file has not declared (#OBJEKT) is added with a warning.
		/// </summary>
		internal bool ReadObjectList(List<string> AFields, int AIndex, out List<TSieObject> AObjects)
		{
			AObjects = new List<TSieObject>();
			string Text = Field(AFields, AIndex);
			List<string> Parts = new List<string>();
			// Example: {1 "10" 6 P1} splits into 1, 10, 6 and P1, which give the pairs (1, 10) and
			// (6, P1). {} gives an empty list. An odd number of parts, or an absent field, is
			// critical.
			if (!Text.StartsWith("{") || !Text.EndsWith("}") || !SplitFields(Text.Substring(1, Text.Length - 2), Parts) || Parts.Count % 2 != 0)
			{
				Add(TSieMessageType.smtCriticalError, "Objektlistan " + Text + " i posten " + AFields[0] + " kan inte läsas.");
				return false;
			}
			for (int I = 0; I < Parts.Count; I += 2)
			{
				TSieObject SieObject = FModel.SieObjectCollection.FindSieObject(Parts[I], Parts[I + 1]);
				if (SieObject == null)
				{
					SieObject = FModel.AddSieObjectIfNotExists(Parts[I], Parts[I + 1], "");
					Add(TSieMessageType.smtWarning, "Objekt " + Parts[I + 1] + " i dimension " + Parts[I] + " saknas (#OBJEKT) och läggs till.");
				}
				AObjects.Add(SieObject);
			}
			return true;
		}

		/// <summary>#OIB and #OUB: year number, account, {objects}, amount [, quantity].</summary>
		internal void ReadObjectBalance(string ATag, List<string> AFields)
		{
			Currency Amount, Quantity;
			List<TSieObject> Objects;
			if (!HasFields(AFields, 5) || !ReadAmount(AFields, 4, true, out Amount) || !ReadAmount(AFields, 5, false, out Quantity)
				|| !ReadObjectList(AFields, 3, out Objects))
				return;
			TFinancialYear Year = GetFinancialYear(AFields);
			if (Year == null)
				return;
			TAccount Account = GetAccount(AFields[2]);
			if (ATag == "#OIB")
			{
				// Each listed object is linked to the new balance through the model's association
				// list, keyed by UniqueId2.
				TObjectOpeningBalance Balance = Year.AddObjectOpeningBalance(Account.AccountId, Amount, Quantity, Account.UnitOfMeasure);
				foreach (TSieObject SieObject in Objects)
				{
					TObjectOpeningBalanceObjectAssociation Association = new TObjectOpeningBalanceObjectAssociation();
					Association.SieObjectUniqueId2 = SieObject.UniqueId2;
					Association.ObjectOpeningBalanceUniqueId2 = Balance.UniqueId2;
					FModel.ObjectOpeningBalanceObjectAssociationList.Add(Association);
				}
			}
			else
			{
				TObjectClosingBalance Balance = Year.AddObjectClosingBalance(Account.AccountId, Amount, Quantity, Account.UnitOfMeasure);
				foreach (TSieObject SieObject in Objects)
				{
					TObjectClosingBalanceObjectAssociation Association = new TObjectClosingBalanceObjectAssociation();
					Association.SieObjectUniqueId2 = SieObject.UniqueId2;
					Association.ObjectClosingBalanceUniqueId2 = Balance.UniqueId2;
					FModel.ObjectClosingBalanceObjectAssociationList.Add(Association);
				}
			}
		}

		/// <summary>#VER: series, number, date [, text, registration date, signature]; the voucher goes to the year holding its date.</summary>
		internal void ReadVoucher(List<string> AFields)
		{
			FJournalEntry = null;
			// The state is set before the checks. Any failure leaves the voucher skipped but open,
			// so its "{", rows and "}" are still consumed and checked without booking anything.
			FSkipVoucher = true;
			FVoucherOpened = true;
			TDateTime Date, RegisteredDate;
			if (!HasFields(AFields, 4) || !ReadDate(AFields, 3, true, out Date) || !ReadDate(AFields, 5, false, out RegisteredDate))
				return;
			// The year is chosen by the voucher's date, not by a year number.
			TFinancialYear Year = FModel.FinancialYearCollection.FindFinancialYearByDate(Date);
			if (Year == null)
			{
				Add(TSieMessageType.smtCriticalError, "Verifikation " + AFields[1] + " " + AFields[2] + " har ett datum utanför räkenskapsåren.");
				return;
			}
			TJournal Journal = Year.JournalCollection.FindJournalById(AFields[1]);
			// A series's journal is created with an empty name the first time one of its vouchers
			// appears.
			if (Journal == null)
				Journal = Year.AddJournal(AFields[1], "");
			TJournalEntry Entry = new TJournalEntry(Journal, FModel.GetNewJournalEntryUniqueId2());
			Entry.JournalEntryId = AFields[2];
			Entry.JournalEntryOriginalId = AFields[2];
			Entry.JournalEntryDate = Date;
			Entry.JournalEntryText = Field(AFields, 4);
			Entry.JournalEntryRegisteredDate = RegisteredDate;
			Entry.JournalEntrySignature = Field(AFields, 6);
			Journal.JournalEntryCollection.Add(Entry);
			FJournalEntry = Entry;
			FSkipVoucher = false;
		}

		/// <summary>
		/// #TRANS / #RTRANS / #BTRANS: account, {objects}, amount [, date, text, quantity, signature].
		/// A removed row (#BTRANS) is not booked; the #TRANS copy that follows an added row (#RTRANS)
		/// for older readers is read once.
		/// </summary>
		internal void ReadVoucherRow(string ATag, List<string> AFields, string ALine)
		{
			if (!FInVoucher)
			{
				Add(TSieMessageType.smtCriticalError, "Posten " + ATag + " står utanför en verifikation.");
				return;
			}
			// Example: "#RTRANS 1910 {} 100.00" and "#TRANS 1910 {} 100.00" both leave " 1910 {}
			// 100.00", so the #TRANS is passed over.
			string RowFields = ALine.Substring(ATag.Length);
			if (ATag == "#TRANS" && FLastRTransFields != null && FLastRTransFields == RowFields)
			{
				FLastRTransFields = null;
				return;
			}
			FLastRTransFields = ATag == "#RTRANS" ? RowFields : null;
			Currency Amount, Quantity;
			TDateTime Date;
			List<TSieObject> Objects;
			// The fields of every row are checked, even in a skipped voucher or a #BTRANS row. The
			// object list is read only for rows that are booked, so only those rows add undeclared
			// objects.
			if (!HasFields(AFields, 4) || !ReadAmount(AFields, 3, true, out Amount)
				|| !ReadDate(AFields, 4, false, out Date) || !ReadAmount(AFields, 6, false, out Quantity))
				return;
			if (FSkipVoucher || ATag == "#BTRANS" || !ReadObjectList(AFields, 2, out Objects))
				return;
			TLedgerEntry Row = new TLedgerEntry(FJournalEntry, FModel.GetNewLedgerEntryUniqueId2());
			Row.AccountId = GetAccount(AFields[1]).AccountId;
			Row.Amount = Amount;
			// A row without its own date takes the voucher's date.
			Row.Date = Date.Value != 0 ? Date : FJournalEntry.JournalEntryDate;
			Row.Text = Field(AFields, 5);
			Row.Quantity = Quantity;
			Row.Signature = Field(AFields, 7);
			if (ATag == "#RTRANS")
				Row.Status = TLedgerEntryStatus.lesAdded;
			// The row is added before its associations, which refer to its UniqueId2.
			FJournalEntry.LedgerEntryCollection.Add(Row);
			foreach (TSieObject SieObject in Objects)
			{
				TLedgerEntryObjectAssociation Association = new TLedgerEntryObjectAssociation();
				Association.SieObjectUniqueId2 = SieObject.UniqueId2;
				Association.LedgerEntryUniqueId2 = Row.UniqueId2;
				FModel.LedgerEntryObjectAssociationList.Add(Association);
			}
		}

		/// <summary>The closing brace of a voucher: its rows must balance (debit = credit).</summary>
		internal void CloseVoucher()
		{
			// A skipped voucher has no entry, so its balance is not checked. Any non-zero
			// difference between the entry's debit and credit sums, such as 0.01, is critical.
			if (FJournalEntry != null)
			{
				decimal Difference = (decimal)FJournalEntry.GetSumDebit() - (decimal)FJournalEntry.GetSumCredit();
				if (Difference != 0m)
					Add(TSieMessageType.smtCriticalError, "Verifikation " + ((TJournal)FJournalEntry.JournalItBelongsTo).JournalId + " "
						+ FJournalEntry.JournalEntryId + " balanserar inte (differens " + Difference.ToString(CultureInfo.InvariantCulture) + ").");
			}
			// The state is cleared so that the next #VER starts from nothing.
			FInVoucher = false;
			FJournalEntry = null;
			FSkipVoucher = false;
			FLastRTransFields = null;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}

namespace SieReaderUnit.Units
{
	[TUnitName("SieReaderUnit")]
	public sealed class SieReaderUnit
	{
	}
}
