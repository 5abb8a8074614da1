using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Vcl.Design.DesignIntf;

using CYVEVIADateUnit;
using MvModelViewControlsUnit;

namespace MvComponentDateFormatHandlerUnit
{
    namespace Units
    {
        public sealed class MvComponentDateFormatHandlerUnit
        {
            private class TypeReferences
            {
                private TMvComponentDateFormatHandler TMvComponentDateFormatHandler;	
            }
            
            static MvComponentDateFormatHandlerUnit()
            {
				// Forces the class constructors of this unit and of every unit it uses to run in
				// this order before Code() runs, so their initialization has finished before
				// anything here depends on it.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvComponentDateFormatHandlerUnit).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(Borland.Delphi.Units.System).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(MvModelViewControlsUnit.Units.MvModelViewControlsUnit).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers. RunClassConstructor( typeof(CYVEVIADateUnit.Units.CYVEVIADateUnit).TypeHandle);
				// Runs the unit's initialization part after all the units it uses have been
				// initialized.
				Code();
			}

            public static void Code()
            {
            }

		}
	}

    [TUnitName("MvComponentDateFormatHandlerUnit")]
    public partial class TMvComponentDateFormatHandler
        : MvModelViewControlsUnit.IDateFormatHandler
    {
        /// <summary>
        /// Turns a date string into a TDateTime through TCyveviaDate's rules, which accept strings that
        /// SysUtils.StrToDate would reject.
        /// </summary>
        public TDateTime GetDate(string DateString)
        {
            // Stays 0 when the parsed date is not valid, so a rejected day and month pair such as
            // 30/2 comes back as 0 rather than raising an exception.
            TDateTime Result = 0;
            TCyveviaDate CyveviaDate = new TCyveviaDate();
            try
            {		
                // This might seem a strange way of doing it, but we know
                // that the TCyveviaDate handles values that isn't accepted by
                // SysUtils.StrToDate. Therefore we have introduced this
                // way of reuse the TCyveviaDate code.
            
                if (TDateRules.GetInstance().GetDate(CyveviaDate, DateString, ""))
                {
                    // if it is not a valid date,
                    // like day = 30 and month = 2,
                    // it will have gotten default value
                    if (CyveviaDate.IsValidDate())
                        Result = CyveviaDate.DelphiDateFactor;		// may have 0 value if
                    // day is 0 and month is 0.

                    if (Result < 0)
                        Result = 0;
                }
                else
                {
                    // this is not quite like the sysutils.date error message
                    throw new Exception("Not a correct date");
                }
             }
            finally
            {
                // Runs whether parsing succeeds or throws, so the TCyveviaDate is always released.
                CyveviaDate.Free();
            }
            
            return Result;
        }
        
        /// <summary>
        /// Makes TDateMvEdit use this handler for parsing dates. It has to be called before date
        /// edits parse any user input.
        /// </summary>
        public static void Register()
        {
            TDateMvEdit.RegisterDateFormatHandler(TDateMvEdit.MetaClass.Instance, new TMvComponentDateFormatHandler());
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        public static TClass ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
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
        
        static TMvComponentDateFormatHandler()
        {
			// Touching this type first runs the unit's class constructor, which initializes the
			// units it depends on.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvComponentDateFormatHandlerUnit).TypeHandle);
        }
    }
}
