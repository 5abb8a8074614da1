/*
 * Holds the metaclasses for TAttributeMenuItemList, an object list based on TObjectList, and for
 * TAttributeMenuItem. Each singleton is made in a static constructor, which then forces the
 * described class's static constructor. The list metaclass offers two factories, with and without
 * an AOwnsObjects flag. The item metaclass offers three: one from a menu name, an attribute id and
 * a used flag, one from an IXMLAttributeMenuItem node, and one with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace AttributeMenuItems
{
    [Borland.Delphi.TUnitNameAttribute("AttributeMenuItems")]
    public partial class TAttributeMenuItemList : Borland.Vcl.TObjectList
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTAttributeMenuItemList : Borland.Vcl.TObjectList.__nbc038c68219c841419d8eb42
        {
            public static MetaTAttributeMenuItemList Instance;
            
            public MetaTAttributeMenuItemList() : base()
            {
                FInstanceTypeHandle = typeof(TAttributeMenuItemList).TypeHandle;
                // Reads the parent link from a static member of the TObjectList metaclass.
                FClassParent = Borland.Vcl.TObjectList.__nbc038c68219c841419d8eb42.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTAttributeMenuItemList()
            {
                Instance = new MetaTAttributeMenuItemList();
                RuntimeHelpers.RunClassConstructor(typeof(TAttributeMenuItemList).TypeHandle);
            }
            
            public virtual System.Object __n44d8890f883820620ec58307()
            {
                // Uses the list's parameterless constructor, leaving ownership of items to
                // whatever that constructor sets.
                System.Object Result = new TAttributeMenuItemList();
                
                return Result;
            }
            
            /// <summary>
            /// AOwnsObjects goes unchanged to the list constructor. In a VCL TObjectList this flag
            /// decides whether the list frees its items when they are removed.
            /// </summary>
            public virtual System.Object __n44d8890f883820620ec58307(bool AOwnsObjects)
            {
                System.Object Result = new TAttributeMenuItemList(AOwnsObjects);
                
                return Result;
            }
        }
    }
    
    
    [Borland.Delphi.TUnitNameAttribute("AttributeMenuItems")]
    public partial class TAttributeMenuItem
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTAttributeMenuItem : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static MetaTAttributeMenuItem Instance;
            
            public MetaTAttributeMenuItem() : base()
            {
                // TAttributeMenuItem declares no base class, so only the type handle is recorded
                // here and no FClassParent is assigned.
                FInstanceTypeHandle = typeof(TAttributeMenuItem).TypeHandle;
            }
            
            static MetaTAttributeMenuItem()
            {
                Instance = new MetaTAttributeMenuItem();
                RuntimeHelpers.RunClassConstructor(typeof(TAttributeMenuItem).TypeHandle);
            }
            
            /// <summary>
            /// Builds an item from a menu name, an attribute id and the aUsed flag, all passed
            /// unchanged.
            /// </summary>
            public virtual System.Object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] string aMenuName, [System.Runtime.InteropServices.In] string aAttributeId, bool aUsed)
            {
                System.Object Result = new TAttributeMenuItem(aMenuName, aAttributeId, aUsed);
                
                return Result;
            }
            
            /// <summary>
            /// Builds an item from an attribute menu item node of the AccountRowManagerXml
            /// namespace.
            /// </summary>
            public virtual System.Object __n44d8890f883820620ec58307(AccountRowManagerXml.IXMLAttributeMenuItem XMLAttributeMenuItem)
            {
                System.Object Result = new TAttributeMenuItem(XMLAttributeMenuItem);
                
                return Result;
            }
            
            /// <summary>
            /// Parameterless factory. The item's state is whatever its parameterless constructor
            /// sets.
            /// </summary>
            public virtual System.Object __n44d8890f883820620ec58307()
            {
                System.Object Result = new TAttributeMenuItem();
                
                return Result;
            }
        }
    }
}
