namespace PrilaRio
{
    using PrilaRio;
    using PrilaRio.Units;
    using VelvoZo;
    using VelvoZo.Units;
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using CyveviaSystemUtils.Units;
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using webservices;
    using XmlObject;

#if false // TZalviNorManager and TCacheItem stand again in TZalviNorManager.cs and TCacheItem.cs, which are built.
    [TUnitName("PrilaRio")]
    public abstract partial class TZalviNorManager : IDisposable
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class TZalviNorManagerClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Metaclass for the abstract manager; it sets no parent.
            /// </summary>
            public TZalviNorManagerClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorManager).TypeHandle;
            }

            static TZalviNorManagerClass()
            {
                ClassesInstance = new TZalviNorManagerClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorManager).TypeHandle);
            }

            /// <summary>
            /// Always returns null, because the abstract class cannot be created directly.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object result = null;
                return result;
            }

            /// <summary>
            /// Routes to the static Init with this metaclass, so a subclass's metaclass selects the
            /// concrete manager.
            /// </summary>
            public virtual void Init()
            {
                TZalviNorManager.Init(this);
            }

            /// <summary>
            /// Returns the shared FInstance, which is null until something assigns it.
            /// </summary>
            public virtual TZalviNorManager GetInstance()
            {
                TZalviNorManager result = TZalviNorManager.FInstance;
                return result;
            }
        }
    }

    internal partial class TCacheItem : IDisposable
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TCacheItemClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Metaclass for cache entries, which hold a register document and, optionally, its
            /// company details.
            /// </summary>
            public TCacheItemClass()
            {
                this.FInstanceTypeHandle = typeof(TCacheItem).TypeHandle;
            }

            static TCacheItemClass()
            {
                ClassesInstance = new TCacheItemClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCacheItem).TypeHandle);
            }

            /// <summary>
            /// Entry made from the document alone.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TVelvoZo AVelvoZo)
            {
                object obj2 = new TCacheItem(AVelvoZo);
                return obj2;
            }

            /// <summary>
            /// Entry made from the document together with the company detail array that was fetched
            /// with it.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TVelvoZo AVelvoZo, TZalviNorCompanyDetail[] ACompanyDetails)
            {
                object obj2 = new TCacheItem(AVelvoZo, ACompanyDetails);
                return obj2;
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object obj2 = new TCacheItem();
                return obj2;
            }
        }
    }

#endif

    internal partial class IZalviNorExService : webservices.IAkRegservice
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class IZalviNorExServiceClass : webservices.IAkRegservice.IAkRegserviceClass
        {
            /// <summary>
            /// The parent is the generated SOAP client metaclass, so the extended service resolves
            /// as a kind of IAkRegservice.
            /// </summary>
            public IZalviNorExServiceClass()
            {
                this.FInstanceTypeHandle = typeof(IZalviNorExService).TypeHandle;
                this.FClassParent = webservices.IAkRegservice.IAkRegserviceClass.Instance;
            }

            static IZalviNorExServiceClass()
            {
                ClassesInstance = new IZalviNorExServiceClass();
                RuntimeHelpers.RunClassConstructor(typeof(IZalviNorExService).TypeHandle);
            }

            /// <summary>
            /// Makes a new service proxy on each call.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new IZalviNorExService();
            }
        }
    }

#if false // EZalviNorException stands again in EZalviNorException.cs, which is built.
    [TUnitName("PrilaRio")]
    public partial class EZalviNorException : Exception
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class EZalviNorExceptionClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Metaclass for register errors; its three factories match the standard Exception
            /// constructors.
            /// </summary>
            public EZalviNorExceptionClass()
            {
                this.FInstanceTypeHandle = typeof(EZalviNorException).TypeHandle;
            }

            static EZalviNorExceptionClass()
            {
                ClassesInstance = new EZalviNorExceptionClass();
                RuntimeHelpers.RunClassConstructor(typeof(EZalviNorException).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object obj2 = new EZalviNorException();
                return obj2;
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object obj2 = new EZalviNorException(message);
                return obj2;
            }

            /// <summary>
            /// Keeps the original error as innerException, so the cause of a failed service call is
            /// not lost.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object obj2 = new EZalviNorException(message, innerException);
                return obj2;
            }
        }
    }
#endif
}
