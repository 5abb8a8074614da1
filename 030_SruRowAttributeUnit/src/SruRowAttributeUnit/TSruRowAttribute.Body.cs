using System;
using AccountRowManagerTypes;

namespace SruRowAttributeUnit
{
    public partial class TSruRowAttribute
    {
        /// <summary>
        /// The id of the SRU attribute kind: rows carry the attribute, and the row manager keeps its metadata, under it.
        /// </summary>
        public const string Id = "SruRowAttribute";

        /// <summary>
        /// The row's SRU code per SIA file id.
        /// </summary>
        internal TSruDataList FSruData = new TSruDataList();
        protected internal bool Disposed_;

        /// <summary>
        /// The attribute as its class reference makes it.
        /// </summary>
        public TSruRowAttribute(TRowAttributeKind aKind) : base(aKind)
        {
        }

        public override string GetId()
        {
            return Id;
        }

        /// <summary>
        /// Drops the row's code for a SIA file that is no longer listed.
        /// </summary>
        internal void DeleteSIAFile(int aFileNameId)
        {
            FSruData.DeleteSIAFile(aFileNameId);
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FSruData.Dispose();
                Disposed_ = true;
            }
        }
    }
}
