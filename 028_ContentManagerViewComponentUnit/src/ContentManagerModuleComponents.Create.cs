namespace ContentManagerViewComponentUnit {
    public partial class TContentManagerViewComponent {
        /// <summary>
        /// The class reference of this component, set when the class reference class is first used.
        /// </summary>
        internal static n ay;

        public TContentManagerViewComponent(System.ComponentModel.Component AOwner) : base(AOwner) {
        }
    }
}
