/*
 * Provides an exception type whose Delphi-style construction and object-introspection members each
 * forward to ExceptionHelper or TObjectHelper. The static Create* methods take a Self argument and
 * return whatever System.Exception the helper builds, instead of constructing this class directly.
 * Instance members pass this to the helper. A static constructor runs the unit type's class
 * constructor first, so unit-level initialization is done before the type is used.
 */
namespace AccountRowManagerTreeFrameUnit
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    
    
    [TUnitNameAttribute("AccountRowManagerTreeFrameUnit")]
    public partial class ERowManagerTreeLogException : System.Exception
    {
        /// <summary>
        /// Args is params so callers can list format values inline. ExceptionHelper decides both
        /// the formatting and the exception returned, so the result's runtime type is not fixed by
        /// this method.
        /// </summary>
        [TMethodAttribute(4u)]
        public static System.Exception CreateFmt(gv Self, [In()] string Msg, [In()] params object[] Args)
        {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        
        [TMethodAttribute(4u)]
        public static System.Exception CreateHelp(gv Self, [In()] string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        
        [TMethodAttribute(4u)]
        public static System.Exception CreateFmtHelp(gv Self, [In()] string Msg, [In()] object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }
        
        [TMethodAttribute(4u)]
        public static System.Exception CreateRes(gv Self, [In()] string Msg)
        {
            // Msg reaches ExceptionHelper.CreateRes unchanged, and no resource lookup happens in
            // this method.
            return ExceptionHelper.CreateRes(Self, Msg);
        }
        
        [TMethodAttribute(4u)]
        public static System.Exception CreateResFmt(gv Self, [In()] string Msg, [In()] params object[] Args)
        {
            return ExceptionHelper.CreateResFmt(Self, Msg, Args);
        }
        
        /// <summary>
        /// Free passes this instance to TObjectHelper, so any release behaviour comes entirely from
        /// the helper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Class-level queries take Self instead of using this, so they can be called without an
        /// instance of this exception.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(gv Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(gv Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(gv Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(gv Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(gv Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(gv Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(gv Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>
        /// Message is passed by ref, so the helper's dispatch can replace the caller's value.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Running the unit type's class constructor here makes its static initialization happen
        /// before any member of this exception runs, whichever type the program touches first.
        /// </summary>
        static ERowManagerTreeLogException()
        {
            RuntimeHelpers.RunClassConstructor(typeof(AccountRowManagerTreeFrameUnit.Units.AccountRowManagerTreeFrameUnit).TypeHandle);
        }

        /// <summary>
        /// The three constructors mirror System.Exception's and add no state of their own.
        /// </summary>
        public ERowManagerTreeLogException() : 
                base()
        {
        }
        
        public ERowManagerTreeLogException(string message) : 
                base(message)
        {
        }
        
        public ERowManagerTreeLogException(string message, System.Exception innerException) : 
                base(message, innerException)
        {
        }
    }
}
