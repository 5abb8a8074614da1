/*
 * Extends TMenuItem with a settable TImportColumn and TImportColumnKind, and makes sure the
 * TextImportFormUnit unit class is initialized before this type is first used.
 */
using Borland.Delphi;
using Borland.Vcl;
using TextImportFormUnit.Units;

namespace TextImportFormUnit
{
    [TUnitName("TextImportFormUnit")]
    public class TImportColumnMenuItem : TMenuItem
    {
        internal TImportColumnKind FKind;
        internal TImportColumn FColumn;

        /// <summary>
        /// Browsable(false) keeps this out of the designer's property grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TImportColumn Column
        {
            get { return FColumn; }
            set { FColumn = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public TImportColumnKind Kind
        {
            get { return FKind; }
            set { FKind = value; }
        }

        static TImportColumnMenuItem()
        {
            // Runs the static constructor of the TextImportFormUnit unit class first, so its
            // static state is ready.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::TextImportFormUnit.Units.TextImportFormUnit).TypeHandle);
        }

        public TImportColumnMenuItem(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
    }
}
