/*
 * Keeps a shared registry of user field kinds, ordered by description. GetInstance creates one
 * manager on the first call and returns that same object afterwards. AddField inserts into a
 * sorted object list whose compare callback is CompareFieldItem, so the index used by the indexer
 * is a position in description order. GetFieldIndex scans that order for the first kind whose
 * HandlesData accepts the given data, and returns -1 when none does.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Vcl.Units;


namespace UserFieldManagerUnit
{
    [Borland.Delphi.TUnitNameAttribute(@"UserFieldManagerUnit")]
    public partial class TUserFieldManager : System.IDisposable
    {
        /// <summary>
        /// Compares descriptions with AnsiCompareText, which ignores case and follows the user
        /// locale. "adresse" against "Adresse" gives 0, and "Anrede" against "Betreff" gives a
        /// negative value. Both items must be TUserField or the casts throw.
        /// </summary>
        internal int CompareFieldItem(object Item1, object Item2)
        {
            int result = SysUtils.AnsiCompareText(((UserFieldUnit.TUserField)(Item1)).Description, ((UserFieldUnit.TUserField)(Item2)).Description);
            return result;
        }
        
        internal UserFieldUnit.TUserField GetField(int aIndex)
        {
            // aIndex counts from 0 in description order, and the item is cast to TUserField
            // without a type check.
            UserFieldUnit.TUserField result = (UserFieldUnit.TUserField)this.FFields.get_Items(aIndex);
            return result;
        }

        internal SortedObjectListUnit.TSortedObjectList FFields;
        
        internal int GetCount()
        {
            int result = this.FFields.Count;
            return result;
        }
        
        public TUserFieldManager() : 
                base()
        {
            // The comparison is bound to this instance, so the list sorts with CompareFieldItem
            // from its first insertion.
            this.FFields = new SortedObjectListUnit.TSortedObjectList(new SortedObjectListUnit.TCompareEvent(this.CompareFieldItem));
            // dupError asks the list to treat entries whose descriptions compare equal, ignoring
            // case, as an error instead of keeping both.
            this.FFields.Duplicates = TDuplicates.dupError;
        }
        
        protected internal bool Disposed_ = false;
        
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                // Disposed_ keeps a repeated Dispose from freeing the list twice.
                this.FFields.Free();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// The single shared manager, which stays null until the first GetInstance call.
        /// </summary>
        internal static UserFieldManagerUnit.TUserFieldManager FInstance = null;
        
        public static UserFieldManagerUnit.TUserFieldManager GetInstance()
        {
            if ((UserFieldManagerUnit.TUserFieldManager.FInstance == null))
            {
                UserFieldManagerUnit.TUserFieldManager.FInstance = new TUserFieldManager();
            }
            UserFieldManagerUnit.TUserFieldManager result = UserFieldManagerUnit.TUserFieldManager.FInstance;
            return result;
        }
        
        [Browsable(false)]
        [System.Runtime.CompilerServices.IndexerNameAttribute("Fields")]
        public UserFieldUnit.TUserField this[int aIndex]
        {
            get
            {
                UserFieldUnit.TUserField result = this.GetField(aIndex);
                return result;
            }
        }
        
        [Browsable(false)]
        public int Count
        {
            get
            {
                int result = this.GetCount();
                return result;
            }
        }
        
        public void AddField(UserFieldUnit.TUserField aField)
        {
            // The new field is placed by its description, so indexes obtained earlier may shift
            // after an add.
            this.FFields.Add(aField);
        }
        
        public void ClearFields()
        {
            // Empties the registry, after which GetFieldIndex returns -1 and Count returns 0.
            this.FFields.Clear();
        }
        
        /// <summary>
        /// Example: with kinds "Datum" and "Name" both accepting the data, the result is 0, the
        /// earlier description. If neither accepts it, the result is -1.
        /// </summary>
        public int GetFieldIndex(NjXMLAddressManagerUnit.TUserFieldData aFieldData)
        {
            int result = -1;
            int i = 0;
            int stop = this.FFields.Count - 1;
            i = 0;
            // stop becomes Count so the loop visits 0 to Count-1. An empty list skips the loop and
            // keeps -1.
            if (stop >= i) {
                stop++;
                do {
                    if (((UserFieldUnit.TUserField)this.FFields.get_Items(i)).HandlesData(aFieldData)) {
                        result = i;
                        // The first accepting kind wins, and later kinds are not asked.
                        break;
                    }
                    i++;
                } while (i != stop);
            }
            return result;
        }
        
        /// <summary>
        /// Releases through TObjectHelper.Free; the static helpers below pass Self to TObjectHelper
        /// unchanged.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        /// <summary>Returns the TClass object of the instance at run time.</summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>Returns the name of the class</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TUserFieldManager.dx Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TUserFieldManager.dx Self, [System.Runtime.InteropServices.InAttribute()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        /// <summary>Returns the TClass of the parent class.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TUserFieldManager.dx Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TUserFieldManager.dx Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        /// <summary>Tests whether this class inherits from a class.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TUserFieldManager.dx Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        /// <summary>Returns the address of a method given its name.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TUserFieldManager.dx Self, [System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TUserFieldManager.dx Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>Message handler.</summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
    }    // TUserFieldManager
    
}
