/*
 * Defines the abstract base for user field kinds. Each kind carries a short description, which
 * TUserFieldManager sorts by, and a long description, which the selection dialog shows. Both are
 * fixed in the constructor and can only be read afterwards. Subclasses must answer HandlesData and
 * may override GetDefaultData, which resets a data object to empty values, and CreateFrame, which
 * returns no settings frame unless overridden.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using System.Runtime.InteropServices;
using NjXMLAddressManagerUnit;
using Borland.Vcl.Units;


namespace UserFieldUnit
{
    /// <summary>
    /// abstrakte Basisklasse für Userfelder
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute(@"UserFieldUnit")]
    public abstract partial class TUserField
    {
        /// <summary>
        /// Sort key for the manager, where two kinds whose descriptions differ only in case compare
        /// equal.
        /// </summary>
        internal string FDescription;
        [Browsable(false)]
        public string Description
        {
            get
            {
                string result = this.FDescription;
                return result;
            }
        }
        
        /// <summary>
        /// Copied into the dialog's DescriptionLabel when this kind's settings are shown.
        /// </summary>
        internal string FLongDescription;
        [Browsable(false)]
        public string LongDescription
        {
            get
            {
                string result = this.FLongDescription;
                return result;
            }
        }
        
        /// <summary>
        /// Return true when aFieldData belongs to this kind. The manager takes the first kind in
        /// description order that returns true, so overlapping answers are resolved by description.
        /// </summary>
        public abstract bool HandlesData(TUserFieldData aFieldData);
        
        /// <summary>
        /// Values are stored as given, and null or empty descriptions are accepted.
        /// </summary>
        public TUserField([System.Runtime.InteropServices.InAttribute()] string aDescription, [System.Runtime.InteropServices.InAttribute()] string aLongDescription) : 
                base()
        {
            this.FDescription = aDescription;
            this.FLongDescription = aLongDescription;
        }
        
        /// <summary>
        /// Overrides that call this base version start from empty display text, no label treatment,
        /// an empty format and no address.
        /// </summary>
        public virtual void GetDefaultData(TUserFieldData aFieldData)
        {
            aFieldData.DisplayText = "";
            aFieldData.TreatAsLabel = false;
            aFieldData.FieldFormat = "";
            // The address is treated as owned by the data object, so it is freed rather than
            // detached. Null is then written back through Address via a local variable that
            // FreeAndNil can take by ref.
            object obj0 = aFieldData.Address;
            SysUtils.FreeAndNil(ref obj0);
            aFieldData.Address = ((NjXMLAddressManagerUnit.TXMLAddress)(obj0));
        }
        
        /// <summary>
        /// aOwner is the form that will host the frame. A returned frame must implement
        /// IUserFieldSettings, which the dialog casts it to, and null means the kind has no
        /// settings.
        /// </summary>
        public virtual TCustomFrame CreateFrame(System.ComponentModel.Component aOwner)
        {
            TCustomFrame result = null;
            return result;
        }
        
        /// <summary>
        /// Releases through TObjectHelper.Free; the static helpers below only forward Self to
        /// TObjectHelper.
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
        public static string ClassName(TUserField.dy Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TUserField.dy Self, [System.Runtime.InteropServices.InAttribute()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        /// <summary>Returns the TClass of the parent class.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TUserField.dy Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TUserField.dy Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        /// <summary>Tests whether this class inherits from a class.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TUserField.dy Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        /// <summary>Returns the address of a method given its name.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TUserField.dy Self, [System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TUserField.dy Self, System.Reflection.MemberInfo ACode)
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
        
    }    // TUserField
    
}
