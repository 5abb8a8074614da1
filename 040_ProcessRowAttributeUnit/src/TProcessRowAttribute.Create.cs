using System;
using Borland.Vcl;

namespace ProcessRowAttributeUnit {
    public partial class TProcessRowAttribute {
        /// <summary>
        /// The class reference of this attribute, set when the class reference class is first used.
        /// </summary>
        internal static m ag;

        /// <summary>
        /// An attribute of the given kind; the class reference passes Selected and UseParent on
        /// unchanged, and nothing of this unit reads them yet.
        /// </summary>
        public TProcessRowAttribute(AccountRowManagerTypes.TRowAttributeKind aKind, TStringList Selected = null, bool UseParent = true) : base(aKind) {
        }

        /// <summary>
        /// The attribute holds nothing that needs freeing.
        /// </summary>
        public void Dispose() {
        }
    }
}
