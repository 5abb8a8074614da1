/*
 * Makes sure the grid's dependencies are initialized when the class is first used. Its static
 * constructor runs each listed unit's class constructor in order, ending with XmlIntf and
 * SysUtils, then calls an empty initialization hook. A private nested class declares one field per
 * grid-related type, linking the node drag list, drag kind, drag object, node and grid types to
 * this unit.
 */
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using RowUnit.Units;
using MvModelUnit.Units;
using CustomVisualRows.Units;
using RowAttributeUnit.Units;
using AccountRowManagerTypes.Units;
namespace AttributeTreeGridMdUnit.Units
{
    public sealed class AttributeTreeGridMdUnit 
    {
        /// <summary>
        /// Never created by the static members shown; each of its five private fields is typed as
        /// one of the grid's types.
        /// </summary>
        private class UnitTypes 
        {
            private TAttributeTreeGridNodeDragList TAttributeTreeGridNodeDragList;
            private TAttributeTreeGridNodeDragKind TAttributeTreeGridNodeDragKind;
            private TAttributeTreeGridNodeDragObject TAttributeTreeGridNodeDragObject;
            private TAttributeTreeGridNode TAttributeTreeGridNode;
            private TAttributeTreeGridMd TAttributeTreeGridMd;
        }

        static AttributeTreeGridMdUnit()
        {
            // Requesting this type's own constructor while it is already running on this thread
            // returns immediately rather than recursing.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AttributeTreeGridMdUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RowUnit.Units.RowUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomVisualRows.Units.CustomVisualRows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RowAttributeUnit.Units.RowAttributeUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountRowManagerTypes.Units.AccountRowManagerTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            // Called only after all eleven dependency constructors above have completed without
            // throwing.
            initialization();
        }

          
        public static void initialization()
        {
        }
    }

}
