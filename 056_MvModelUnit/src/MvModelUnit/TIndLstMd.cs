using Borland.Delphi;

namespace MvModelUnit
{
    /// <summary>
    /// An indexed list model: its children are addressed by their place ("rowColumns[2]" the second),
    /// not by their ids, so entries can be put in and taken out anywhere.
    /// </summary>
    [TUnitName("MvModelUnit")]
    public class TIndLstMd : TMd
    {
        public TIndLstMd(string Id) : base(Id)
        {
        }

        /// <summary>The list as a model read from its XML element makes it.</summary>
        protected TIndLstMd()
        {
        }

        protected internal override string AddressName(TMd Child)
        {
            return "[" + (FModels.IndexOf(Child) + 1) + "]";
        }
    }
}
