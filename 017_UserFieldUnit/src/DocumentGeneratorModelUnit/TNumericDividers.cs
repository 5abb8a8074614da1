/*
 * Maps string ids to integer dividers, stored as name=value text in a string list. Reads go
 * through the Divider indexer to GetDivider, which parses the stored text and falls back to 1 when
 * the id is absent or the text is not an integer. Writes store the number as text. ClearDivider
 * blanks an entry so later reads yield 1 again, ToString renders all entries in list order, and
 * Dispose frees the list once.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DocumentGeneratorModelUnit;
using Borland.Vcl.Units;


namespace DocumentGeneratorModelUnit
{
    [Borland.Delphi.TUnitNameAttribute(@"DocumentGeneratorModelUnit")]
    public partial class TNumericDividers : System.IDisposable
    {
        
        /// <summary>
        /// Owned by this object: it is created in the constructor and freed in Dispose, so it is
        /// never null before disposal.
        /// </summary>
        internal TStringList FDividers;
        
        internal int GetDivider([System.Runtime.InteropServices.InAttribute()] string Id)
        {
            // Example: stored "4" gives 4, while a missing id or stored "x" gives 1. A divider
            // therefore reads as 0 only when 0 was stored.
            int result = SysUtils.StrToIntDef(this.FDividers.get_Values(Id), 1);
            return result;
        }
        
        internal void SetDivider([System.Runtime.InteropServices.InAttribute()] string Id, [System.Runtime.InteropServices.InAttribute()] int Value)
        {
            // An existing id is overwritten in place, while a new id is appended at the end, which
            // fixes its position in ToString.
            this.FDividers.set_Values(Id, SysUtils.IntToStr(Value));
        }
        
        protected internal bool Disposed_ = false;
        
        public TNumericDividers() : 
                base()
        {
            this.FDividers = new TStringList();
        }
        
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                // The Disposed_ flag makes a second Dispose call a no-op instead of freeing the
                // list twice.
                this.FDividers.Free();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Builds "id=value" pairs joined by commas, so entries a=2 and b=5 give "a=2,b=5", and an
        /// empty list gives an empty string.
        /// </summary>
        public string ToString()
        {
            int i = 0;
            string result = "";
            int stop = this.FDividers.Count - 1;
            i = 0;
            // stop is raised to Count so the do-while runs for indexes 0 to Count-1, and it is
            // skipped entirely when the list is empty.
            if (stop >= i) {
                stop++;
                do {
                    // A comma goes before every pair except the first, so there is no trailing
                    // separator.
                    if ((i != 0)) {
                        result = (result + ",");
                    }
                    result = (result + SysUtils.Format("%s=%s", new object[] {
                                    this.FDividers.get_Names(i),
                                    this.FDividers.get_ValueFromIndex(i)}));
                    i++;
                } while (i != stop);
            }
            return result;
        }
        
        public void ClearDivider(string Id)
        {
            // Assigning an empty value through Values removes the name=value line, so the id also
            // disappears from ToString.
            this.FDividers.set_Values(Id, "");
        }
        
        [Browsable(false)]
        [System.Runtime.CompilerServices.IndexerNameAttribute("Divider")]
        public int this[[System.Runtime.InteropServices.InAttribute()] string Id]
        {
            get
            {
                int result = this.GetDivider(Id);
                return result;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                this.SetDivider(Id, value);
            }
        }
        
        /// <summary>
        /// Hands the instance to TObjectHelper.Free for Delphi-style release.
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
        public static string ClassName(TNumericDividers.dw Self)
        {
            // The class-level helpers below take Self as a parameter and pass it unchanged to
            // TObjectHelper. They hold no state of their own.
            return TObjectHelper.ClassName(Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TNumericDividers.dw Self, [System.Runtime.InteropServices.InAttribute()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        /// <summary>Returns the TClass of the parent class.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TNumericDividers.dw Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TNumericDividers.dw Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        /// <summary>Tests whether this class inherits from a class.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TNumericDividers.dw Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        /// <summary>Returns the address of a method given its name.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TNumericDividers.dw Self, [System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TNumericDividers.dw Self, System.Reflection.MemberInfo ACode)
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
        
    }    // TNumericDividers
    
}
