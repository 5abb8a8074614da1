/*
 * Models one line of a journal entry: account, text, date, signed amount, quantity, signature,
 * status and an optional owning TJournalEntry. A constructor given an owner numbers the line one
 * past the last line already in that owner's LedgerEntryCollection. It does not append itself, so
 * the caller has to add each line to the collection before creating the next one, or the numbers
 * repeat. The account is kept as text with an integer view, and the status can only move from
 * lesNormal to lesAdded. IsDebited reads the sign of Amount the same way TJournalEntry's debit and
 * credit sums do.
 */
namespace SieModelLedgerEntryUnit
{
    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using SieModelJournalEntryUnit;
    
    
    [TUnitNameAttribute("SieModelLedgerEntryUnit")]
    public partial class TLedgerEntry
    {
        internal string FUniqueId;
        internal int FUniqueId2;
        internal int FOrderNumberWithinJournalEntry;
        internal string FAccountId;
        internal string FText;
        internal TDateTime FDate;
        /// <summary>
        /// Signed value. IsDebited and the owning entry's sums treat a positive amount as debit, a
        /// negative one as credit, and zero as neither.
        /// </summary>
        internal Currency FAmount;
        internal Currency FQuantity;
        internal string FSignature;
        /// <summary>
        /// Changed only through SetStatus, whose one allowed move is from lesNormal to lesAdded.
        /// </summary>
        internal TLedgerEntryStatus FStatus;
        /// <summary>
        /// Typed as object. The constructors check it against TJournalEntry before storing it, and
        /// it stays null when the one-argument constructor gets no owner.
        /// </summary>
        internal object FJournalEntryItBelongsTo;
        internal string FExtendedComment;
        
        /// <summary>
        /// Parses FAccountId with StrToIntDef and falls back to 0 when the text is not a valid
        /// integer. So '1930' gives 1930, while '19A0' or an empty id gives 0, and a result of 0
        /// cannot tell a bad id from an account numbered 0.
        /// </summary>
        internal int GetIntAccountId()
        {
            int result = default(int);
            
            result = Borland.Vcl.Units.SysUtils.StrToIntDef(this.FAccountId, 0);
            return result;
        }
        
        /// <summary>
        /// Replaces the text with the decimal form of the number. Writing back a value read through
        /// IntAccountId therefore normalises '0042' to '42'.
        /// </summary>
        internal void SetIntAccountId(int AIntAccountId)
        {
            this.FAccountId = Borland.Vcl.Units.SysUtils.IntToStr(AIntAccountId);
        }
        
        /// <summary>
        /// Any other request, including lesAdded back to lesNormal, is ignored without error. The
        /// Status setter routes through here, so assigning Status can leave it unchanged.
        /// </summary>
        internal void SetStatus(TLedgerEntryStatus AStatus)
        {
            if (((FStatus == TLedgerEntryStatus.lesNormal) 
                        && (AStatus == TLedgerEntryStatus.lesAdded)))
            {
                this.FStatus = AStatus;
            }
        }
        
        internal bool GetNormal()
        {
            bool result = default(bool);
            
            result = (this.FStatus == TLedgerEntryStatus.lesNormal);
            return result;
        }
        
        internal bool GetAdded()
        {
            bool result = default(bool);
            
            result = (this.FStatus == TLedgerEntryStatus.lesAdded);
            return result;
        }
        
        /// <summary>
        /// With no owner, the line gets order number 0. With an owner, the number comes from the
        /// last line's order number, not from Count. For example, if the lines are numbered 0, 1
        /// and 4, the new line gets 5.
        /// </summary>
        public TLedgerEntry(object AOwner)
        {
            if ((AOwner == null))
            {
                this.FOrderNumberWithinJournalEntry = 0;
            }
            else
            {
                if ((!(AOwner is TJournalEntry)))
                {
                    Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Error in TLedgerEntry.Create.", "C:\\agent\\_work\\33\\s\\Core\\op\\Finance\\SIE\\SieModel\\SieModelLedgerEntryUnit.pas", 320);
                }
                this.FJournalEntryItBelongsTo = AOwner;
                // An owner with no lines yet starts the numbering at 0.
                if (((AOwner as SieModelJournalEntryUnit.TJournalEntry).LedgerEntryCollection.Count == 0))
                {
                    this.FOrderNumberWithinJournalEntry = 0;
                }
                else
                {
                    TLedgerEntryCollection entries;
                    entries = (AOwner as SieModelJournalEntryUnit.TJournalEntry).LedgerEntryCollection;
                    // The addition is checked, so it raises an OverflowException if the last
                    // line's number is int.MaxValue.
                    this.FOrderNumberWithinJournalEntry = checked((entries[(entries.Count - 1)].FOrderNumberWithinJournalEntry + 1));
                }
            }
        }
        
        /// <summary>
        /// Numbers the line the same way as the one-argument constructor, but stores AUniqueId2
        /// first and has no null-owner branch: a null AOwner fails the is-TJournalEntry test.
        /// AMarker is never read.
        /// </summary>
        [TIdentifierAttribute("CreateWithUniqueId")]
        public TLedgerEntry(object AOwner, int AUniqueId2, TUniqueIdMarker AMarker = TUniqueIdMarker.Default)
        {
            this.FUniqueId2 = AUniqueId2;
            if ((!(AOwner is TJournalEntry)))
            {
                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Error in TLedgerEntry.CreateWithUniqueId.", "C:\\agent\\_work\\33\\s\\Core\\op\\Finance\\SIE\\SieModel\\SieModelLedgerEntryUnit.pas", 344);
            }
            this.FJournalEntryItBelongsTo = AOwner;
            if (((AOwner as SieModelJournalEntryUnit.TJournalEntry).LedgerEntryCollection.Count == 0))
            {
                this.FOrderNumberWithinJournalEntry = 0;
            }
            else
            {
                TLedgerEntryCollection entries;
                entries = (AOwner as SieModelJournalEntryUnit.TJournalEntry).LedgerEntryCollection;
                this.FOrderNumberWithinJournalEntry = checked((entries[(entries.Count - 1)].FOrderNumberWithinJournalEntry + 1));
            }
        }
        
        /// <summary>
        /// Returns true when ADebited is true and Amount is positive, or when ADebited is false and
        /// Amount is negative. A zero amount returns false either way. Example: an Amount of -25
        /// gives false when asked for debit and true when asked for credit.
        /// </summary>
        public bool IsDebited(bool ADebited)
        {
            bool result = default(bool);
            
            result = ((ADebited && (this.Amount > ((Currency)(0)))) 
                        || ((ADebited == false) 
                        && (this.Amount < ((Currency)(0)))));
            return result;
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool Normal
        {
            get
            {
                bool result = default(bool);
                
                result = this.GetNormal();
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool Added
        {
            get
            {
                bool result = default(bool);
                
                result = this.GetAdded();
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public object JournalEntryItBelongsTo
        {
            get
            {
                object result = default(object);
                
                result = this.FJournalEntryItBelongsTo;
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string UniqueId
        {
            get
            {
                string result = default(string);
                
                result = this.FUniqueId;
                return result;
            }
            set
            {
                this.FUniqueId = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public int UniqueId2
        {
            get
            {
                int result = default(int);
                
                result = this.FUniqueId2;
                return result;
            }
            set
            {
                this.FUniqueId2 = value;
            }
        }
        
        /// <summary>
        /// Read-only and set only by the constructors from the owner's last line, so the numbering
        /// follows the order in which lines are created and appended.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int OrderNumberWithinJournalEntry
        {
            get
            {
                int result = default(int);
                
                result = this.FOrderNumberWithinJournalEntry;
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string AccountId
        {
            get
            {
                string result = default(string);
                
                result = this.FAccountId;
                return result;
            }
            set
            {
                this.FAccountId = value;
            }
        }
        
        /// <summary>
        /// Integer view over AccountId. Reading parses the text afresh each time, and writing
        /// replaces it, as GetIntAccountId and SetIntAccountId show.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int IntAccountId
        {
            get
            {
                int result = default(int);
                
                result = this.GetIntAccountId();
                return result;
            }
            set
            {
                this.SetIntAccountId(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string Text
        {
            get
            {
                string result = default(string);
                
                result = this.FText;
                return result;
            }
            set
            {
                this.FText = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [TDate]
        public TDateTime Date
        {
            [return: TDate]
            get
            {
                TDateTime result = default(TDateTime);
                
                result = this.FDate;
                return result;
            }
            [param: TDate]
            set
            {
                this.FDate = value;
            }
        }
        
        /// <summary>
        /// The setter accepts any sign; that sign is what IsDebited and the owning entry's sums
        /// read.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Currency Amount
        {
            get
            {
                Currency result = default(Currency);
                
                result = this.FAmount;
                return result;
            }
            set
            {
                this.FAmount = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public Currency Quantity
        {
            get
            {
                Currency result = default(Currency);
                
                result = this.FQuantity;
                return result;
            }
            set
            {
                this.FQuantity = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string Signature
        {
            get
            {
                string result = default(string);
                
                result = this.FSignature;
                return result;
            }
            set
            {
                this.FSignature = value;
            }
        }
        
        /// <summary>
        /// Reads return FStatus directly, but writes go through SetStatus and are dropped unless
        /// they move lesNormal to lesAdded.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TLedgerEntryStatus Status
        {
            get
            {
                TLedgerEntryStatus result = default(TLedgerEntryStatus);
                
                result = this.FStatus;
                return result;
            }
            set
            {
                this.SetStatus(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string ExtendedComment
        {
            get
            {
                string result = default(string);
                
                result = this.FExtendedComment;
                return result;
            }
            set
            {
                this.FExtendedComment = value;
            }
        }
        
        /// <summary>
        /// Free and the static class helpers below forward to TObjectHelper; the statics take the
        /// instance as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4u)]
        public static string ClassName(aa Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(aa Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(aa Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(aa Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(aa Self, __na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(aa Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(aa Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs the Units.SieModelLedgerEntryUnit class constructor before this class is first
        /// used.
        /// </summary>
        static TLedgerEntry()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelLedgerEntryUnit).TypeHandle);
        }
        
        /// <summary>
        /// Marker enum that appears only as the optional last parameter of CreateWithUniqueId.
        /// </summary>
        public enum TUniqueIdMarker : byte
        {
            Default = 0,
        }
    }
}
