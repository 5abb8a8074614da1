/*
 * Holds one financial year of an accounting model and the journals recorded in it. A
 * TFinancialYear is created with a TSieModel owner, builds seven empty collections up front and
 * frees them in Dispose. Each Add method except AddResultAccount asks the owning model for a fresh
 * integer id, fills in account, amount and quantity, and appends the new item to the matching
 * collection. The Exist methods answer id lookups by searching with a temporary probe object that
 * is freed afterwards. A TJournal belongs to one financial year, owns a collection of journal
 * entries, and derives counts, debit and credit totals and the range of original entry numbers by
 * walking that collection.
 */
namespace SieModelPart2Unit {
	[Borland.Delphi.TUnitNameAttribute("SieModelPart2Unit")]
	public partial class TFinancialYear : System.IDisposable {
		internal string FUniqueId;
		/// <summary>
		/// Integer identity, set only by the CreateWithUniqueId constructor or the UniqueId2
		/// setter; the string UniqueId is set only through its property.
		/// </summary>
		internal int FUniqueId2;
		internal int FYearAlias;
		internal Borland.Delphi.TDateTime FBeginningDate;
		internal Borland.Delphi.TDateTime FEndDate;
		internal SieModelPart2Unit.TFinancialYearClosed FClosed;
		internal SieModelPart2Unit.TJournalCollection FJournalCollection;
		internal SieModelPart2Unit.TOpeningBalanceCollection FOpeningBalanceCollection;
		internal SieModelPart2Unit.TClosingBalanceCollection FClosingBalanceCollection;
		internal SieModelPart2Unit.TBalanceCollection FBalanceCollection;
		internal SieModelPart2Unit.TObjectOpeningBalanceCollection FObjectOpeningBalanceCollection;
		internal SieModelPart2Unit.TObjectClosingBalanceCollection FObjectClosingBalanceCollection;
		internal SieModelPart2Unit.TResultAccountCollection FResultAccountCollection;
		/// <summary>
		/// Typed as object, but both constructors cast the owner to TSieModel, so after
		/// construction it holds a TSieModel or null; the setter accepts any object, and the Add
		/// methods get the model back with an `as` cast.
		/// </summary>
		internal object FSieModelItBelongsTo;
		/// <summary>
		/// Guards Dispose so the owned collections are freed at most once.
		/// </summary>
		protected internal bool Disposed_;

		/// <summary>
		/// The cast makes a non-null owner of any other type fail here with an
		/// InvalidCastException. A null owner is accepted, but then the `as` cast in each Add
		/// method that asks for an id yields null and the call on it fails.
		/// </summary>
		public TFinancialYear(object AOwner) 
			: base() {
			FSieModelItBelongsTo = (SieModelUnit.TSieModel)AOwner;
			// All seven collections are created here with a null owner, so callers can add to them
			// straight after construction.
			FJournalCollection = new TJournalCollection(null);
			FOpeningBalanceCollection = new TOpeningBalanceCollection(null);
			FClosingBalanceCollection = new TClosingBalanceCollection(null);
			FBalanceCollection = new TBalanceCollection(null);
			FObjectClosingBalanceCollection = new TObjectClosingBalanceCollection(null);
			FObjectOpeningBalanceCollection = new TObjectOpeningBalanceCollection(null);
			FResultAccountCollection = new TResultAccountCollection(null);
		}

		[Borland.Delphi.TIdentifierAttribute("CreateWithUniqueId")]
		public TFinancialYear(
				object AOwner, 
				int AUniqueId2, 
				[System.Runtime.InteropServices.In]
				[System.Runtime.InteropServices.DefaultParameterValue(SieModelPart2Unit.TFinancialYear.cu.my)]
				 SieModelPart2Unit.TFinancialYear.cu AKind) 
			: base() {
			// Stores the given integer id first, then does the same owner cast and collection
			// setup as the plain constructor.
			FUniqueId2 = AUniqueId2;
			FSieModelItBelongsTo = (SieModelUnit.TSieModel)AOwner;
			FJournalCollection = new TJournalCollection(null);
			FOpeningBalanceCollection = new TOpeningBalanceCollection(null);
			FClosingBalanceCollection = new TClosingBalanceCollection(null);
			FBalanceCollection = new TBalanceCollection(null);
			FObjectClosingBalanceCollection = new TObjectClosingBalanceCollection(null);
			FObjectOpeningBalanceCollection = new TObjectOpeningBalanceCollection(null);
			FResultAccountCollection = new TResultAccountCollection(null);
		}

		public virtual void Dispose() {
			// A second call finds the flag set and does nothing, so no collection is freed twice.
			if (!Disposed_) {
				FResultAccountCollection.Free();
				FObjectClosingBalanceCollection.Free();
				FObjectOpeningBalanceCollection.Free();
				FBalanceCollection.Free();
				FOpeningBalanceCollection.Free();
				FClosingBalanceCollection.Free();
				FJournalCollection.Free();
				Disposed_ = true;
			}
		}

		public SieModelPart2Unit.TJournal AddJournal(
				[System.Runtime.InteropServices.In]
				 string AJournalId, 
				[System.Runtime.InteropServices.In]
				 string AJournalName) {
			// The journal id is issued by the owning model, not by this year, and the new journal
			// gets this year as its owner, which its CreateWithUniqueId constructor requires to be
			// non-null.
			var Result = new TJournal(this, (SieModelItBelongsTo as SieModelUnit.TSieModel).GetNewJournalUniqueId2(), SieModelPart2Unit.TJournal.co.ms);
			Result.JournalId = AJournalId;
			// The journal is added only after JournalId is set, so the collection receives a fully
			// filled item.
			JournalCollection.Add(Result);
			return Result;
		}

		public void AddResultAccount(
				[System.Runtime.InteropServices.In]
				 string AAccountId, 
				Borland.Delphi.Currency AAmount, 
				Borland.Delphi.Currency AQuantity, 
				[System.Runtime.InteropServices.In]
				 string AUnitOfMeasure) {
			// Result accounts are the one kind created here without a model-issued id; they keep
			// whatever UniqueId2 their parameterless constructor gives them.
			var ResultAccount = new TResultAccount();
			ResultAccount.AccountId = AAccountId;
			ResultAccount.Amount = AAmount;
			ResultAccount.Quantity = AQuantity;
			ResultAccountCollection.Add(ResultAccount);
		}

		public void AddOpeningBalance(
				[System.Runtime.InteropServices.In]
				 string AAccountId, 
				Borland.Delphi.Currency AAmount, 
				Borland.Delphi.Currency AQuantity, 
				[System.Runtime.InteropServices.In]
				 string AUnitOfMeasure) {
			// Each balance kind draws its id from its own GetNew...UniqueId2 method on the model,
			// so ids for one kind do not come from another kind's method.
			var OpeningBalance = new TOpeningBalance((SieModelItBelongsTo as SieModelUnit.TSieModel).GetNewOpeningBalanceUniqueId2(), SieModelPart2Unit.TOpeningBalance.TUniqueIdMarker.Default);
			OpeningBalance.AccountId = AAccountId;
			OpeningBalance.Amount = AAmount;
			OpeningBalance.Quantity = AQuantity;
			OpeningBalanceCollection.Add(OpeningBalance);
		}

		public void AddClosingBalance(
				[System.Runtime.InteropServices.In]
				 string AAccountId, 
				Borland.Delphi.Currency AAmount, 
				Borland.Delphi.Currency AQuantity, 
				[System.Runtime.InteropServices.In]
				 string AUnitOfMeasure) {
			var ClosingBalance = new TClosingBalance((SieModelItBelongsTo as SieModelUnit.TSieModel).GetNewClosingBalanceUniqueId2(), SieModelPart2Unit.TClosingBalance.TUniqueIdMarker.Default);
			ClosingBalance.AccountId = AAccountId;
			ClosingBalance.Amount = AAmount;
			ClosingBalance.Quantity = AQuantity;
			ClosingBalanceCollection.Add(ClosingBalance);
		}

		public SieModelPart2Unit.TBalance AddBalance(
				[System.Runtime.InteropServices.In]
				 string AAccountId, 
				Borland.Delphi.Currency AAmount, 
				Borland.Delphi.Currency AQuantity, 
				[System.Runtime.InteropServices.In]
				 string APeriod) {
			// Same pattern as the other balances, but Period is also set and the new item is
			// returned so the caller can fill in more fields.
			var Result = new TBalance((SieModelItBelongsTo as SieModelUnit.TSieModel).GetNewBalanceUniqueId2(), SieModelPart2Unit.TBalance.CreateWithUniqueIdTag.Default);
			Result.AccountId = AAccountId;
			Result.Amount = AAmount;
			Result.Quantity = AQuantity;
			Result.Period = APeriod;
			BalanceCollection.Add(Result);
			return Result;
		}

		public SieModelPart2Unit.TObjectOpeningBalance AddObjectOpeningBalance(
				[System.Runtime.InteropServices.In]
				 string AAccountId, 
				Borland.Delphi.Currency AAmount, 
				Borland.Delphi.Currency AQuantity, 
				[System.Runtime.InteropServices.In]
				 string AUnitOfMeasure) {
			// Object-level balances follow the same steps and return the new item, unlike
			// AddOpeningBalance and AddClosingBalance.
			var Result = new TObjectOpeningBalance((SieModelItBelongsTo as SieModelUnit.TSieModel).GetNewObjectOpeningBalanceUniqueId2(), SieModelPart2Unit.TObjectOpeningBalance.CreateWithUniqueIdTag.Default);
			Result.AccountId = AAccountId;
			Result.Amount = AAmount;
			Result.Quantity = AQuantity;
			ObjectOpeningBalanceCollection.Add(Result);
			return Result;
		}

		public SieModelPart2Unit.TObjectClosingBalance AddObjectClosingBalance(
				[System.Runtime.InteropServices.In]
				 string AAccountId, 
				Borland.Delphi.Currency AAmount, 
				Borland.Delphi.Currency AQuantity, 
				[System.Runtime.InteropServices.In]
				 string AUnitOfMeasure) {
			var Result = new TObjectClosingBalance((SieModelItBelongsTo as SieModelUnit.TSieModel).GetNewObjectClosingBalanceUniqueId2(), SieModelPart2Unit.TObjectClosingBalance.CreateWithUniqueIdTag.Default);
			Result.AccountId = AAccountId;
			Result.Amount = AAmount;
			Result.Quantity = AQuantity;
			ObjectClosingBalanceCollection.Add(Result);
			return Result;
		}

		/// <summary>
		/// Walks every journal and, inside it, every journal entry, asking each entry's ledger
		/// collection to Search for a probe that carries only the wanted id; the first hit returns
		/// true. With no journals or no entries the loops do not run and the result is false.
		/// </summary>
		public bool ExistLedgerEntryByUniqueId(int AUniqueId2) {
			// The probe is built with a null owner because it only exists to be compared during
			// Search.
			var TmpLedgerEntry = new SieModelLedgerEntryUnit.TLedgerEntry(null);
			try {
				TmpLedgerEntry.UniqueId2 = AUniqueId2;
				for (int TmpJournalIndex = 0, stop_ = (JournalCollection.Count - 1); TmpJournalIndex <= stop_; TmpJournalIndex++) {
					var TmpJournal = JournalCollection[TmpJournalIndex];
					int _Xtmp0 = (TmpJournal.JournalEntryCollection.Count - 1);
					for (int TmpJournalEntryIndex = 0; TmpJournalEntryIndex <= _Xtmp0; TmpJournalEntryIndex++) {
						// Search writes a position here; only its found flag is used.
						int TmpIndex = 0;
						if (TmpJournal.JournalEntryCollection[TmpJournalEntryIndex].LedgerEntryCollection.Search(TmpLedgerEntry, ref TmpIndex)) {
							return true;
						}
					}
				}
			}
			finally {
				// Runs on the early return inside the loops as well as on the fall-through, so the
				// probe is freed on both paths.
				TmpLedgerEntry.Free();
			}
			return false;
		}

		public bool ExistBalanceByUniqueId(int AUniqueId2) {
			// Same probe pattern as the ledger search, but over one flat collection, so a single
			// Search answers the question.
			var TmpBalance = new TBalance();
			try {
				TmpBalance.UniqueId2 = AUniqueId2;
				int TmpIndex = 0;
				if (BalanceCollection.Search(TmpBalance, ref TmpIndex)) {
					return true;
				}
				else 
					return false;
			}
			finally {
				// Frees the probe after either return inside the try.
				TmpBalance.Free();
			}
		}

		public bool ExistObjectOpeningBalanceByUniqueId(int AUniqueId2) {
			// Probe search over the object opening balances only; the probe is freed in finally on
			// both returns.
			var TmpObjectOpeningBalance = new TObjectOpeningBalance();
			try {
				TmpObjectOpeningBalance.UniqueId2 = AUniqueId2;
				int TmpIndex = 0;
				if (ObjectOpeningBalanceCollection.Search(TmpObjectOpeningBalance, ref TmpIndex)) {
					return true;
				}
				else 
					return false;
			}
			finally {
				TmpObjectOpeningBalance.Free();
			}
		}

		public bool ExistObjectClosingBalanceByUniqueId(int AUniqueId2) {
			// Probe search over the object closing balances only, freed in finally like the
			// others.
			var TmpObjectClosingBalance = new TObjectClosingBalance();
			try {
				TmpObjectClosingBalance.UniqueId2 = AUniqueId2;
				int TmpIndex = 0;
				if (ObjectClosingBalanceCollection.Search(TmpObjectClosingBalance, ref TmpIndex)) {
					return true;
				}
				else 
					return false;
			}
			finally {
				TmpObjectClosingBalance.Free();
			}
		}

		/// <summary>
		/// Read-only property; callers cannot swap the collection, but they can add to it directly,
		/// as the Add methods do.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public SieModelPart2Unit.TJournalCollection JournalCollection {
			get {
				var Result = FJournalCollection;
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public SieModelPart2Unit.TOpeningBalanceCollection OpeningBalanceCollection {
			get {
				var Result = FOpeningBalanceCollection;
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public SieModelPart2Unit.TClosingBalanceCollection ClosingBalanceCollection {
			get {
				var Result = FClosingBalanceCollection;
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public SieModelPart2Unit.TBalanceCollection BalanceCollection {
			get {
				var Result = FBalanceCollection;
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public SieModelPart2Unit.TObjectOpeningBalanceCollection ObjectOpeningBalanceCollection {
			get {
				var Result = FObjectOpeningBalanceCollection;
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public SieModelPart2Unit.TObjectClosingBalanceCollection ObjectClosingBalanceCollection {
			get {
				var Result = FObjectClosingBalanceCollection;
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public SieModelPart2Unit.TResultAccountCollection ResultAccountCollection {
			get {
				var Result = FResultAccountCollection;
				return Result;
			}
		}

		/// <summary>
		/// Unlike the collection properties this owner can be replaced, and the Add methods read
		/// the new value on their next call.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public object SieModelItBelongsTo {
			get {
				var Result = FSieModelItBelongsTo;
				return Result;
			}
			set {
				FSieModelItBelongsTo = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string UniqueId {
			get {
				var Result = FUniqueId;
				return Result;
			}
			set {
				FUniqueId = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int UniqueId2 {
			get {
				var Result = FUniqueId2;
				return Result;
			}
			set {
				FUniqueId2 = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public SieModelPart2Unit.TFinancialYearClosed Closed {
			get {
				var Result = FClosed;
				return Result;
			}
			set {
				FClosed = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int YearAlias {
			get {
				var Result = FYearAlias;
				return Result;
			}
			set {
				FYearAlias = value;
			}
		}

		/// <summary>
		/// No check ties BeginningDate to EndDate; either can be set at any time and in any order.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[Borland.Delphi.TDate()]
		public Borland.Delphi.TDateTime BeginningDate {
			[return: Borland.Delphi.TDate()]
			get {
				var Result = FBeginningDate;
				return Result;
			}
			[param: Borland.Delphi.TDate()]
			set {
				FBeginningDate = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[Borland.Delphi.TDate()]
		public Borland.Delphi.TDateTime EndDate {
			[return: Borland.Delphi.TDate()]
			get {
				var Result = FEndDate;
				return Result;
			}
			[param: Borland.Delphi.TDate()]
			set {
				FEndDate = value;
			}
		}
		/// <summary>
		/// Free and the class-info members below forward to TObjectHelper, passing this instance or
		/// the Self class reference.
		/// </summary>
		public void Free() {
			Borland.Delphi.TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType() {
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TFinancialYear.s Self) {
			return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)(Self));
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(
			TFinancialYear.s Self, 
			[System.Runtime.InteropServices.In]
			 string Name) {
			return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), Name);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TFinancialYear.s Self) {
			return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)(Self));
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TFinancialYear.s Self) {
			return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)(Self));
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(
			TFinancialYear.s Self, 
			Borland.Delphi.__na21253d601aa31a4612b438b AClass) {
			return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), AClass);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(
			TFinancialYear.s Self, 
			[System.Runtime.InteropServices.In]
			 string AName) {
			return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), AName);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string MethodName(
			TFinancialYear.s Self, 
			System.Reflection.MemberInfo ACode) {
			return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), ACode);
		}
		public object FieldAddress(
			[System.Runtime.InteropServices.In]
			 string AName) {
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message) {
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the class constructor of Units.SieModelPart2Unit to run before this type is first
		/// used, so that type's static setup is done first.
		/// </summary>
		static TFinancialYear() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelPart2Unit).TypeHandle);
		}
		public enum cu : byte {

			my = 0
		}

	}


	[Borland.Delphi.TUnitNameAttribute("SieModelPart2Unit")]
	public partial class TJournal : System.IDisposable {
		internal string FUniqueId;
		internal int FUniqueId2;
		internal string FJournalId;
		internal SieModelJournalEntryUnit.TJournalEntryCollection FJournalEntryCollection;
		/// <summary>
		/// Set once by a constructor and exposed read-only; there is no setter.
		/// </summary>
		internal SieModelPart2Unit.TFinancialYear FFinancialYearItBelongsTo;
		protected internal bool Disposed_;

		/// <summary>
		/// Accepts a null owner, which leaves FinancialYearItBelongsTo null; the entry collection
		/// is created either way.
		/// </summary>
		public TJournal(SieModelPart2Unit.TFinancialYear AOwner) 
			: base() {
			if (AOwner != null) {
				FFinancialYearItBelongsTo = AOwner;
			}
			FJournalEntryCollection = new SieModelJournalEntryUnit.TJournalEntryCollection(null);
		}

		[Borland.Delphi.TIdentifierAttribute("CreateWithUniqueId")]
		public TJournal(
				SieModelPart2Unit.TFinancialYear AOwner, 
				int AUniqueId2, 
				[System.Runtime.InteropServices.In]
				[System.Runtime.InteropServices.DefaultParameterValue(SieModelPart2Unit.TJournal.co.ms)]
				 SieModelPart2Unit.TJournal.co AKind) 
			: base() {
			FUniqueId2 = AUniqueId2;
			// A null owner is passed to the error routine with a message naming this constructor,
			// unlike the plain constructor, which accepts null.
			if (AOwner == null) {
				Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Error in TJournal.CreateWithUniqueId.", "C:\\agent\\_work\\33\\s\\Core\\op\\Finance\\SIE\\SieModel\\SieModelPart2Unit.pas", 1965);
			}
			FFinancialYearItBelongsTo = AOwner;
			FJournalEntryCollection = new SieModelJournalEntryUnit.TJournalEntryCollection(null);
		}

		public virtual void Dispose() {
			if (!Disposed_) {
				// Frees only the entry collection; the owning year is not freed here.
				FJournalEntryCollection.Free();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Counts journal entries, not ledger lines; returns 0 when there is no entry collection.
		/// </summary>
		public int GetNoOfJournalEntries() {
			if (JournalEntryCollection != null) {
				var Result = FJournalEntryCollection.Count;
				return Result;
			}
			else 
				return 0;
		}

		/// <summary>
		/// Sums the ledger line counts of all entries, e.g. entries holding 2 lines, no collection
		/// and 4 lines give 2 + 0 + 4 = 6.
		/// </summary>
		public int GetNoOfLedgerEntries() {
			if (JournalEntryCollection != null) {
				var Result = 0;
				int _Xtmp0 = (FJournalEntryCollection.Count - 1);
				for (int Index = 0; Index <= _Xtmp0; Index++) {
					var JournalEntry = FJournalEntryCollection[Index];
					// Entries without a ledger collection add nothing instead of failing.
					if (JournalEntry.LedgerEntryCollection != null) {
						Result = (Result + JournalEntry.LedgerEntryCollection.Count);
					}
				}
				return Result;
			}
			else {
				return 0;
			}
		}

		/// <summary>
		/// Adds up each entry's own GetSumDebit in Currency, e.g. 100.50 and 49.50 give 150.00;
		/// with no entries the result stays 0.
		/// </summary>
		public Borland.Delphi.Currency GetSumDebit() {
			var Result = ((Borland.Delphi.Currency)(0));
			if (JournalEntryCollection != null) {
				int _Xtmp0 = (FJournalEntryCollection.Count - 1);
				for (int Index = 0; Index <= _Xtmp0; Index++) {
					Result = (Result + FJournalEntryCollection[Index].GetSumDebit());
				}
			}
			return Result;
		}

		/// <summary>
		/// Mirror of GetSumDebit over each entry's GetSumCredit; compare the two totals to see
		/// whether the journal balances.
		/// </summary>
		public Borland.Delphi.Currency GetSumCredit() {
			var Result = ((Borland.Delphi.Currency)(0));
			if (JournalEntryCollection != null) {
				int _Xtmp0 = (FJournalEntryCollection.Count - 1);
				for (int Index = 0; Index <= _Xtmp0; Index++) {
					Result = (Result + FJournalEntryCollection[Index].GetSumCredit());
				}
			}
			return Result;
		}

		/// <summary>
		/// Finds the lowest and highest JournalEntryOriginalId read as integers. For ids "12", "7",
		/// "30" it returns true with FromId "7" and ToId "30"; with no entries it returns false and
		/// both strings stay empty.
		/// </summary>
		public bool GetOrginalJournalEntryIdIntervall(out string FromId, out string ToId) {
			var Result = false;
			FromId = "";
			ToId = "";
			if (JournalEntryCollection != null) {
				if (FJournalEntryCollection.Count > 0) {
					// An id that does not parse becomes -1, so one id such as "x" pulls min_ down
					// to -1.
					var min_ = Borland.Vcl.Units.SysUtils.StrToIntDef(FJournalEntryCollection[0].JournalEntryOriginalId, -1);
					var max_ = Borland.Vcl.Units.SysUtils.StrToIntDef(FJournalEntryCollection[0].JournalEntryOriginalId, -1);
					int _Xtmp0 = (FJournalEntryCollection.Count - 1);
					// Starts at 1 because entry 0 already seeded both min_ and max_.
					for (int i = 1; i <= _Xtmp0; i++) {
						min_ = Borland.Vcl.Units.Math.Min(min_, Borland.Vcl.Units.SysUtils.StrToIntDef(FJournalEntryCollection[i].JournalEntryOriginalId, -1));
						max_ = Borland.Vcl.Units.Math.Max(max_, Borland.Vcl.Units.SysUtils.StrToIntDef(FJournalEntryCollection[i].JournalEntryOriginalId, -1));
					}
					// True only when every id parsed to a value of 0 or more, because any -1 or
					// negative id makes min_ negative.
					Result = (min_ >= 0);
					// Both strings are filled even when the result is false, e.g. ids "12" and "x"
					// give FromId "-1" and ToId "12".
					FromId = Borland.Vcl.Units.SysUtils.IntToStr(min_);
					ToId = Borland.Vcl.Units.SysUtils.IntToStr(max_);
				}
			}
			return Result;
		}

		[System.ComponentModel.Browsable(false)]
		public SieModelJournalEntryUnit.TJournalEntryCollection JournalEntryCollection {
			get {
				var Result = FJournalEntryCollection;
				return Result;
			}
		}

		/// <summary>
		/// Read-only property; the year can be assigned only through a constructor.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public SieModelPart2Unit.TFinancialYear FinancialYearItBelongsTo {
			get {
				var Result = FFinancialYearItBelongsTo;
				return Result;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string UniqueId {
			get {
				var Result = FUniqueId;
				return Result;
			}
			set {
				FUniqueId = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int UniqueId2 {
			get {
				var Result = FUniqueId2;
				return Result;
			}
			set {
				FUniqueId2 = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string JournalId {
			get {
				var Result = FJournalId;
				return Result;
			}
			set {
				FJournalId = value;
			}
		}
		public void Free() {
			Borland.Delphi.TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType() {
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TJournal.u Self) {
			return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)(Self));
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(
			TJournal.u Self, 
			[System.Runtime.InteropServices.In]
			 string Name) {
			return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), Name);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TJournal.u Self) {
			return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)(Self));
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TJournal.u Self) {
			return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)(Self));
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(
			TJournal.u Self, 
			Borland.Delphi.__na21253d601aa31a4612b438b AClass) {
			return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), AClass);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(
			TJournal.u Self, 
			[System.Runtime.InteropServices.In]
			 string AName) {
			return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), AName);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string MethodName(
			TJournal.u Self, 
			System.Reflection.MemberInfo ACode) {
			return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), ACode);
		}
		public object FieldAddress(
			[System.Runtime.InteropServices.In]
			 string AName) {
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message) {
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the class constructor of Units.SieModelPart2Unit to run before TJournal is first
		/// used, the same as in TFinancialYear.
		/// </summary>
		static TJournal() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelPart2Unit).TypeHandle);
		}
		public enum co : byte {

			ms = 0
		}

	}

}
