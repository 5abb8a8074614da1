/*
 * Supplies a metaclass singleton for each of five XML node classes in this namespace: three are
 * based on TXMLNode and two on TXMLNodeCollection. Each nested Meta class is created once by its
 * own static constructor. It records the type handle of the class it describes and a link to a
 * parent metaclass, then forces the described class's static constructor to run. Node objects are
 * built through two overridden factories. One wraps an existing IDOMNode under a parent node and
 * an owning TXMLDocument; the other takes a host node and a node-type value. Both pass their
 * arguments unchanged to the matching constructor and return the result as System.Object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace AccountRowManagerXml
{
    [Borland.Delphi.TUnitNameAttribute("AccountRowManagerXml")]
    public partial class TXMLCOAType : Borland.Vcl.TXMLNode, IXMLCOAType, Borland.Vcl.IXMLNode
    {
        /// <summary>
        /// Metaclass for TXMLCOAType. The two attributes keep it out of CLS-compliance checks and
        /// out of COM exposure.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTXMLCOAType : Borland.Vcl.TXMLNode.__n17bedd6b75175d1b5022f6ee
        {
            /// <summary>
            /// Holds the single instance that the static constructor below creates. Callers reach
            /// the metaclass for TXMLCOAType through this field.
            /// </summary>
            public static MetaTXMLCOAType Instance;
            
            public MetaTXMLCOAType() : base()
            {
                // Records which runtime type this metaclass stands for. It uses typeof, so the
                // value is fixed at compile time and does not depend on any instance.
                FInstanceTypeHandle = typeof(TXMLCOAType).TypeHandle;
                // Links to the parent metaclass by reading a static member of the base metaclass
                // type. Reading it runs that type's static initialization first if it has not yet
                // happened.
                FClassParent = Borland.Vcl.TXMLNode.__n17bedd6b75175d1b5022f6ee.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTXMLCOAType()
            {
                // Instance is assigned before the outer class's static constructor is forced.
                // Anything that constructor does can therefore already read
                // MetaTXMLCOAType.Instance.
                Instance = new MetaTXMLCOAType();
                // RunClassConstructor makes the runtime execute TXMLCOAType's static constructor
                // now if it has not run yet. A type initializer runs at most once, so later calls
                // do nothing further.
                RuntimeHelpers.RunClassConstructor(typeof(TXMLCOAType).TypeHandle);
            }
            
            /// <summary>
            /// Factory for wrapping an existing DOM node. The node, its parent and the owning
            /// document go unchanged to the TXMLCOAType constructor, and the new node is returned
            /// as System.Object for the caller to cast.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] Borland.Vcl.IDOMNode ADOMNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLNode AParentNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLDocument OwnerDoc)
            {
                System.Object Result = new TXMLCOAType(ADOMNode, AParentNode, OwnerDoc);
                
                return Result;
            }
            
            /// <summary>
            /// Second factory, for a node hosted by another node. ANodeType carries a default-value
            /// attribute that casts 0 to the node-type enum, and both arguments go to the
            /// two-argument constructor.
            /// </summary>
            public override System.Object __nf13772e5a09d564c03722dfc(Borland.Vcl.TXMLNode HostNode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a)0)] Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a ANodeType)
            {
                System.Object Result = new TXMLCOAType(HostNode, ANodeType);
                
                return Result;
            }
        }
    }
    
    
    [Borland.Delphi.TUnitNameAttribute("AccountRowManagerXml")]
    public partial class TXMLAccountIntervalsType : Borland.Vcl.TXMLNodeCollection, IXMLAccountIntervalsType, Borland.Vcl.IXMLNode, Borland.Vcl.IXMLNodeCollection
    {
        /// <summary>
        /// Same pattern as above, but this metaclass derives from the TXMLNodeCollection metaclass
        /// because TXMLAccountIntervalsType is a node collection.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTXMLAccountIntervalsType : Borland.Vcl.TXMLNodeCollection.__n571777957b6ffe8ddc66c3be
        {
            public static MetaTXMLAccountIntervalsType Instance;
            
            public MetaTXMLAccountIntervalsType() : base()
            {
                FInstanceTypeHandle = typeof(TXMLAccountIntervalsType).TypeHandle;
                // Takes the parent link from the collection base metaclass rather than the plain
                // node one, matching the outer class's base.
                FClassParent = Borland.Vcl.TXMLNodeCollection.__n571777957b6ffe8ddc66c3be.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTXMLAccountIntervalsType()
            {
                Instance = new MetaTXMLAccountIntervalsType();
                // Runs after Instance is set, in the same order as in MetaTXMLCOAType.
                RuntimeHelpers.RunClassConstructor(typeof(TXMLAccountIntervalsType).TypeHandle);
            }
            
            /// <summary>
            /// Builds a TXMLAccountIntervalsType around an existing DOM node, passing the parent
            /// node and owning document through unchanged.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] Borland.Vcl.IDOMNode ADOMNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLNode AParentNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLDocument OwnerDoc)
            {
                System.Object Result = new TXMLAccountIntervalsType(ADOMNode, AParentNode, OwnerDoc);
                
                return Result;
            }
            
            /// <summary>
            /// Builds the collection for a host node. The node-type argument has the same zero
            /// default attribute as in the other factories.
            /// </summary>
            public override System.Object __nf13772e5a09d564c03722dfc(Borland.Vcl.TXMLNode HostNode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a)0)] Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a ANodeType)
            {
                System.Object Result = new TXMLAccountIntervalsType(HostNode, ANodeType);
                
                return Result;
            }
        }
    }
    
    
    [Borland.Delphi.TUnitNameAttribute("AccountRowManagerXml")]
    public partial class TXMLAccountIntervalType : Borland.Vcl.TXMLNode, IXMLAccountIntervalType, Borland.Vcl.IXMLNode
    {
        /// <summary>
        /// Metaclass for the single-node TXMLAccountIntervalType. It is built on the TXMLNode
        /// metaclass, as MetaTXMLCOAType is.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTXMLAccountIntervalType : Borland.Vcl.TXMLNode.__n17bedd6b75175d1b5022f6ee
        {
            public static MetaTXMLAccountIntervalType Instance;
            
            public MetaTXMLAccountIntervalType() : base()
            {
                FInstanceTypeHandle = typeof(TXMLAccountIntervalType).TypeHandle;
                FClassParent = Borland.Vcl.TXMLNode.__n17bedd6b75175d1b5022f6ee.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTXMLAccountIntervalType()
            {
                Instance = new MetaTXMLAccountIntervalType();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLAccountIntervalType).TypeHandle);
            }
            
            public override System.Object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] Borland.Vcl.IDOMNode ADOMNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLNode AParentNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLDocument OwnerDoc)
            {
                // Wraps an existing DOM node as a TXMLAccountIntervalType.
                System.Object Result = new TXMLAccountIntervalType(ADOMNode, AParentNode, OwnerDoc);
                
                return Result;
            }
            
            public override System.Object __nf13772e5a09d564c03722dfc(Borland.Vcl.TXMLNode HostNode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a)0)] Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a ANodeType)
            {
                // Builds a TXMLAccountIntervalType from a host node and a node type.
                System.Object Result = new TXMLAccountIntervalType(HostNode, ANodeType);
                
                return Result;
            }
        }
    }
    
    
    [Borland.Delphi.TUnitNameAttribute("AccountRowManagerXml")]
    public partial class TXMLDataRowsType : Borland.Vcl.TXMLNodeCollection, IXMLDataRowsType, Borland.Vcl.IXMLNode, Borland.Vcl.IXMLNodeCollection
    {
        /// <summary>
        /// Collection metaclass for TXMLDataRowsType. The attributes are the same two as elsewhere,
        /// only listed in a different order.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTXMLDataRowsType : Borland.Vcl.TXMLNodeCollection.__n571777957b6ffe8ddc66c3be
        {
            public static MetaTXMLDataRowsType Instance;
            
            public MetaTXMLDataRowsType() : base()
            {
                FInstanceTypeHandle = typeof(TXMLDataRowsType).TypeHandle;
                FClassParent = Borland.Vcl.TXMLNodeCollection.__n571777957b6ffe8ddc66c3be.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTXMLDataRowsType()
            {
                Instance = new MetaTXMLDataRowsType();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLDataRowsType).TypeHandle);
            }
            
            /// <summary>
            /// Wraps an existing DOM node as a TXMLDataRowsType collection.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] Borland.Vcl.IDOMNode ADOMNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLNode AParentNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLDocument OwnerDoc)
            {
                System.Object Result = new TXMLDataRowsType(ADOMNode, AParentNode, OwnerDoc);
                
                return Result;
            }
            
            public override System.Object __nf13772e5a09d564c03722dfc(Borland.Vcl.TXMLNode HostNode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a)0)] Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a ANodeType)
            {
                System.Object Result = new TXMLDataRowsType(HostNode, ANodeType);
                
                return Result;
            }
        }
    }
    
    
    [Borland.Delphi.TUnitNameAttribute("AccountRowManagerXml")]
    public partial class TXMLDataRowManagerType : Borland.Vcl.TXMLNode, IXMLDataRowManagerType, Borland.Vcl.IXMLNode
    {
        /// <summary>
        /// Metaclass for TXMLDataRowManagerType. It follows the same steps as the other four
        /// metaclasses in this namespace.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTXMLDataRowManagerType : Borland.Vcl.TXMLNode.__n17bedd6b75175d1b5022f6ee
        {
            public static MetaTXMLDataRowManagerType Instance;
            
            public MetaTXMLDataRowManagerType() : base()
            {
                FInstanceTypeHandle = typeof(TXMLDataRowManagerType).TypeHandle;
                FClassParent = Borland.Vcl.TXMLNode.__n17bedd6b75175d1b5022f6ee.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTXMLDataRowManagerType()
            {
                Instance = new MetaTXMLDataRowManagerType();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLDataRowManagerType).TypeHandle);
            }
            
            /// <summary>
            /// Wraps an existing DOM node as a TXMLDataRowManagerType.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] Borland.Vcl.IDOMNode ADOMNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLNode AParentNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLDocument OwnerDoc)
            {
                System.Object Result = new TXMLDataRowManagerType(ADOMNode, AParentNode, OwnerDoc);
                
                return Result;
            }
            
            /// <summary>
            /// Builds a TXMLDataRowManagerType from a host node and a node type.
            /// </summary>
            public override System.Object __nf13772e5a09d564c03722dfc(Borland.Vcl.TXMLNode HostNode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a)0)] Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a ANodeType)
            {
                System.Object Result = new TXMLDataRowManagerType(HostNode, ANodeType);
                
                return Result;
            }
        }
    }
}
