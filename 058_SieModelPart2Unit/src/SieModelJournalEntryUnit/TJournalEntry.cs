/*
 * Holds one journal entry: identifying and descriptive fields, an optional owning TJournal, a VAT
 * transference value, and a ledger-entry collection that the entry creates and releases itself.
 * Both constructors build that collection, and Dispose frees it once, guarded by Disposed_.
 * GetSumDebit and GetSumCredit walk the collection and split it by the sign of each Amount.
 * Positive amounts feed the debit total, and negative ones, negated, feed the credit total, so
 * both totals come back non-negative. TLedgerEntry constructors read the collection's last item to
 * number new lines, so the order in which lines are appended matters.
 */
namespace SieModelJournalEntryUnit
{
    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using SieModelLedgerEntryUnit;
    
    
    [TUnitNameAttribute("SieModelJournalEntryUnit")]
    public partial class TJournalEntry : IDisposable
    {
        /// <summary>
        /// Text identifier. No constructor assigns it; only the UniqueId setter does.
        /// </summary>
        internal string FUniqueId;
        /// <summary>
        /// Integer identifier. CreateWithUniqueId stores it, while the one-argument constructor
        /// leaves it at 0 until UniqueId2 is set.
        /// </summary>
        internal int FUniqueId2;
        internal string FJournalEntryId;
        internal string FJournalEntryOriginalId;
        internal string FJournalEntryText;
        internal TDateTime FJournalEntryDate;
        internal TDateTime FJournalEntryRegisteredDate;
        internal string FJournalEntrySignature;
        /// <summary>
        /// Created in both constructors and freed in Dispose. The sum methods and
        /// LedgerEntryCollection read it without a null check, so it has to exist from construction
        /// on.
        /// </summary>
        internal TLedgerEntryCollection FLedgerEntryCollection;
        /// <summary>
        /// Typed as object. The constructors check a non-null owner against TJournal before storing
        /// it, and the one-argument constructor leaves it null when given no owner.
        /// </summary>
        internal object FJournalItBelongsTo;
        internal TVATTransference FVATTransference;
        /// <summary>
        /// Set once Dispose has freed the collection, so a second Dispose call does nothing and the
        /// collection is not freed twice.
        /// </summary>
        protected internal bool Disposed_;
        
        /// <summary>
        /// Accepts a null owner, which leaves the entry unattached. A non-null owner that is not a
        /// TJournal leads to the helper call with this constructor's error text, and that call
        /// comes before the owner is stored.
        /// </summary>
        public TJournalEntry(object AOwner)
        {
            if ((AOwner != null))
            {
                if ((!(AOwner is SieModelPart2Unit.TJournal)))
                {
                    Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Error in TJournalEntry.Create.", "C:\\agent\\_work\\33\\s\\Core\\op\\Finance\\SIE\\SieModel\\SieModelJournalEntryUnit.pas", 427);
                }
                this.FJournalItBelongsTo = AOwner;
            }
            // Built whichever branch ran above, so an unattached entry still has an empty
            // collection that the sum methods can walk.
            this.FLedgerEntryCollection = new TLedgerEntryCollection(null);
        }
        
        /// <summary>
        /// Has no null-owner branch: a null AOwner fails the is-TJournal test just like an owner of
        /// the wrong type. AMarker is never read and only gives this overload its own signature.
        /// </summary>
        [TIdentifierAttribute("CreateWithUniqueId")]
        public TJournalEntry(object AOwner, int AUniqueId2, TUniqueIdMarker AMarker = TUniqueIdMarker.Default)
        {
            this.FUniqueId2 = AUniqueId2;
            if ((!(AOwner is SieModelPart2Unit.TJournal)))
            {
                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Error in TJournalEntry.CreateWithUniqueId.", "C:\\agent\\_work\\33\\s\\Core\\op\\Finance\\SIE\\SieModel\\SieModelJournalEntryUnit.pas", 439);
            }
            this.FJournalItBelongsTo = AOwner;
            this.FLedgerEntryCollection = new TLedgerEntryCollection(null);
        }
        
        /// <summary>
        /// Frees only the ledger-entry collection; the owner and the VAT transference are left
        /// alone. The field still refers to the freed collection afterwards, so only the Disposed_
        /// flag records that it is gone.
        /// </summary>
        public virtual void Dispose()
        {
            if ((!this.Disposed_))
            {
                this.FLedgerEntryCollection.Free();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Adds every strictly positive Amount; zero amounts are skipped. Example: lines of 100,
        /// -40 and -60 give a debit sum of 100.
        /// </summary>
        public Currency GetSumDebit()
        {
            int i;
            Currency result = default(Currency);
            int firstIndex = 0;
            
            result = ((Currency)(0));
            // On an empty collection this is -1, so the loop never runs and the result stays 0.
            int lastIndex = checked((this.FLedgerEntryCollection.Count - 1));
            for (i = firstIndex; (i <= lastIndex); i = checked((i + 1)))
            {
                if ((this.FLedgerEntryCollection[i].Amount > ((Currency)(0))))
                {
                    result += this.FLedgerEntryCollection[i].Amount;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Mirrors GetSumDebit for strictly negative amounts. With lines of 100, -40 and -60 it
        /// computes 0 - (-40) - (-60) = 100, so for that entry the two totals match.
        /// </summary>
        public Currency GetSumCredit()
        {
            int i;
            Currency result = default(Currency);
            int firstIndex = 0;
            
            result = ((Currency)(0));
            int lastIndex = checked((this.FLedgerEntryCollection.Count - 1));
            for (i = firstIndex; (i <= lastIndex); i = checked((i + 1)))
            {
                if ((this.FLedgerEntryCollection[i].Amount < ((Currency)(0))))
                {
                    // Subtracting the negative amount keeps the credit total positive.
                    result -= this.FLedgerEntryCollection[i].Amount;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Read-only, so the owner can only be given through a constructor.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public object JournalItBelongsTo
        {
            get
            {
                object result = default(object);
                
                result = this.FJournalItBelongsTo;
                return result;
            }
        }
        
        /// <summary>
        /// Returns the field itself, so lines added through this reference are the ones the sum
        /// methods and TLedgerEntry numbering see.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TLedgerEntryCollection LedgerEntryCollection
        {
            get
            {
                TLedgerEntryCollection result = default(TLedgerEntryCollection);
                
                result = this.FLedgerEntryCollection;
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
        
        [System.ComponentModel.Browsable(true)]
        public string JournalEntryId
        {
            get
            {
                string result = default(string);
                
                result = this.FJournalEntryId;
                return result;
            }
            set
            {
                this.FJournalEntryId = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string JournalEntryOriginalId
        {
            get
            {
                string result = default(string);
                
                result = this.FJournalEntryOriginalId;
                return result;
            }
            set
            {
                this.FJournalEntryOriginalId = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string JournalEntryText
        {
            get
            {
                string result = default(string);
                
                result = this.FJournalEntryText;
                return result;
            }
            set
            {
                this.FJournalEntryText = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [TDate]
        public TDateTime JournalEntryDate
        {
            [return: TDate]
            get
            {
                TDateTime result = default(TDateTime);
                
                result = this.FJournalEntryDate;
                return result;
            }
            [param: TDate]
            set
            {
                this.FJournalEntryDate = value;
            }
        }
        
        [TDate]
        [System.ComponentModel.Browsable(true)]
        public TDateTime JournalEntryRegisteredDate
        {
            [return: TDate]
            get
            {
                TDateTime result = default(TDateTime);
                
                result = this.FJournalEntryRegisteredDate;
                return result;
            }
            [param: TDate]
            set
            {
                this.FJournalEntryRegisteredDate = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string JournalEntrySignature
        {
            get
            {
                string result = default(string);
                
                result = this.FJournalEntrySignature;
                return result;
            }
            set
            {
                this.FJournalEntrySignature = value;
            }
        }
        
        /// <summary>
        /// Stored and returned as given; nothing in this class reads it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TVATTransference VATTransference
        {
            get
            {
                TVATTransference result = default(TVATTransference);
                
                result = this.FVATTransference;
                return result;
            }
            set
            {
                this.FVATTransference = value;
            }
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These static members take the instance as Self and forward to the matching TObjectHelper
        /// method, adding no logic of their own.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(x Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(x Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(x Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(x Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(x Self, __na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(x Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(x Self, System.Reflection.MemberInfo ACode)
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
        /// Forces the class constructor of Units.SieModelJournalEntryUnit to run before this class
        /// is first used, so that unit's static setup comes first.
        /// </summary>
        static TJournalEntry()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelJournalEntryUnit).TypeHandle);
        }
        
        /// <summary>
        /// Single-value marker, used only as the optional last parameter of CreateWithUniqueId.
        /// </summary>
        public enum TUniqueIdMarker : byte
        {
            Default = 0,
        }
    }
}
