/*
 * Holds a model reference and a read-only flag as two plain get/set properties with no further
 * logic.
 */
using BaseAppStorageUnit;
using MvModelUnit;
using Borland.Vcl;

namespace WeltaTix.Model
{
    public class TMdBase
    {
        private TMd _model;
        public TMd Model
        {
            get { return _model; }
            set { _model = value; }
        }

        private bool _readOnly;
        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }
    }
}
