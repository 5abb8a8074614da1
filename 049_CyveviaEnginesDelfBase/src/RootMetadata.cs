/*
 * Holds a root number and a deleting flag as plain internal get/set properties with no validation.
 */
namespace Cyvevia.Engines.Delf.Base
{
    internal class RootMetadata
    {
        #region Private Variables

        /// <summary>
        /// Starts at 0 until RootNo is set, and any int is accepted, including negatives.
        /// </summary>
        private int _rootNo;

        private bool _deleting;

        #endregion

        #region Properties

        internal int RootNo
        {
            get
            {
                return _rootNo;
            }
            set
            {
                
                _rootNo = value;
            }
        }

        internal bool Deleting
        {
            get
            {
                return _deleting;
            }
            set
            {
                _deleting = value;
            }
        }
        #endregion
    }
}
