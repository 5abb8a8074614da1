using System.Collections.Generic;
using Borland.Delphi;

namespace RowAttributeUnit
{
    /// <summary>
    /// The attributes of one row, at most one per attribute id.
    /// </summary>
    [TUnitName("RowAttributeUnit")]
    public partial class TRowAttributeList
    {
        internal readonly List<IRowAttribute> FList = new List<IRowAttribute>();

        /// <summary>
        /// Adds the attribute, replacing one of the same id.
        /// </summary>
        public void Add(IRowAttribute Attribute)
        {
            string Id = ((TCustomRowAttribute)Attribute.GetInstance()).GetId();
            for (int I = 0; I < FList.Count; I++)
            {
                if (((TCustomRowAttribute)FList[I].GetInstance()).GetId() == Id)
                {
                    FList[I] = Attribute;
                    return;
                }
            }
            FList.Add(Attribute);
        }

        /// <summary>
        /// The attribute with the given id, or null.
        /// </summary>
        public IRowAttribute ContainsId(string aId)
        {
            foreach (IRowAttribute Attribute in FList)
            {
                if (((TCustomRowAttribute)Attribute.GetInstance()).GetId() == aId)
                    return Attribute;
            }
            return null;
        }
    }
}
