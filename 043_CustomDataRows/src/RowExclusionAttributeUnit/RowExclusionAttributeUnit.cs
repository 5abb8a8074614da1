/*
 * Provides metaclasses for three row-exclusion classes. TRowExclusionAttributeConstructor is an
 * internal class that implements IRowAttributeConstructor and IDisposable.
 * TRowExclusionAttributeMetaData is based on TCustomRowAttributeMetaData, and
 * TRowExclusionAttribute on TCustomRowAttribute. Each static constructor stores the singleton and
 * forces the described class's static constructor. The first two factories take no arguments; the
 * attribute factory takes a TRowAttributeKind.
 */
using ApplicationSettingsRowAttributeUnit;
using RowAttributeTypes;
using RowAttributeLibraryUnit;
using RowAttributeUnit;
using RowAttributeFactoryUnit;
using AccountRowManagerTypes;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using System;
using Forms;

namespace RowExclusionAttributeUnit
{
    internal partial class TRowExclusionAttributeConstructor : RowAttributeFactoryUnit.IRowAttributeConstructor, System.IDisposable
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTRowExclusionAttributeConstructor : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static MetaTRowExclusionAttributeConstructor Instance;
            
            public MetaTRowExclusionAttributeConstructor() : base()
            {
                // TRowExclusionAttributeConstructor has a base class only through interfaces, so
                // no parent link is set.
                FInstanceTypeHandle = typeof(TRowExclusionAttributeConstructor).TypeHandle;
            }
            
            static MetaTRowExclusionAttributeConstructor()
            {
                Instance = new MetaTRowExclusionAttributeConstructor();
                // Runs after Instance is assigned, so the constructor class's static
                // initialization can read it.
                RuntimeHelpers.RunClassConstructor(typeof(TRowExclusionAttributeConstructor).TypeHandle);
            }
            
            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = (System.Object)(new TRowExclusionAttributeConstructor());
                
                return Result;
            }
        }
    }
    
    /// <summary>
    /// This class is not partial, so its body is only this metaclass. The parameterless constructor
    /// used below is the compiler-supplied one.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("RowExclusionAttributeUnit")]
    public class TRowExclusionAttributeMetaData : RowAttributeUnit.TCustomRowAttributeMetaData, System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTRowExclusionAttributeMetaData : RowAttributeUnit.TCustomRowAttributeMetaData.ac
        {
            public static MetaTRowExclusionAttributeMetaData Instance;
            
            public MetaTRowExclusionAttributeMetaData() : base()
            {
                FInstanceTypeHandle = typeof(TRowExclusionAttributeMetaData).TypeHandle;
                // Reads the parent link from the base metadata metaclass as declared.
                FClassParent = RowAttributeUnit.TCustomRowAttributeMetaData.ac.oo;
            }
            
            static MetaTRowExclusionAttributeMetaData()
            {
                Instance = new MetaTRowExclusionAttributeMetaData();
                RuntimeHelpers.RunClassConstructor(typeof(TRowExclusionAttributeMetaData).TypeHandle);
            }
            
            /// <summary>
            /// Declared virtual as a new parameterless factory rather than as an override.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = (System.Object)(new TRowExclusionAttributeMetaData());
                
                return Result;
            }
        }
        
    }
    
    [Borland.Delphi.TUnitNameAttribute("RowExclusionAttributeUnit")]
    public partial class TRowExclusionAttribute : RowAttributeUnit.TCustomRowAttribute
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTRowExclusionAttribute : RowAttributeUnit.TCustomRowAttribute.y
        {
            public static MetaTRowExclusionAttribute Instance;
            
            public MetaTRowExclusionAttribute() : base()
            {
                FInstanceTypeHandle = typeof(TRowExclusionAttribute).TypeHandle;
                // Reads the parent link from the base attribute metaclass as declared.
                FClassParent = RowAttributeUnit.TCustomRowAttribute.y.oj;
            }
            
            static MetaTRowExclusionAttribute()
            {
                Instance = new MetaTRowExclusionAttribute();
                RuntimeHelpers.RunClassConstructor(typeof(TRowExclusionAttribute).TypeHandle);
            }
            
            /// <summary>
            /// Builds an attribute of the given TRowAttributeKind, passing the kind unchanged to
            /// the constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(AccountRowManagerTypes.TRowAttributeKind aKind)
            {
                object Result = new TRowExclusionAttribute(aKind);
                
                return Result;
            }
        }
        
    }
}
