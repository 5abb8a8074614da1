using WordProcessorViewOptionsUnit;

namespace WordProcessorViewOptionsComponentUnit
{
    public partial class TWordProcessorViewOptionsComponent
    {
        /// <summary>
        /// The options the component's properties read and write (UpdateOptions copies them to a view's options).
        /// </summary>
        internal TWordProcessorViewOptions FOptions;

        protected internal bool Disposed_;

        public partial class ai
        {
            /// <summary>
            /// The class reference of the component.
            /// </summary>
            public static ai dh;
        }
    }
}
