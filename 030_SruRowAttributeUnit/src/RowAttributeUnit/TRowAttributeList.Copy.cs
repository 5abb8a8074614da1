namespace RowAttributeUnit
{
    public partial class TRowAttributeList
    {
        /// <summary>A new list with a copy of each attribute (changing the copy leaves this list as it is).</summary>
        public TRowAttributeList CreateCopy()
        {
            TRowAttributeList Result = new TRowAttributeList();
            foreach (IRowAttribute Attribute in FList)
                Result.FList.Add(((TCustomRowAttribute)Attribute.GetInstance()).CreateCopy());
            return Result;
        }

        /// <summary>Takes the attributes of Source in place of its own.</summary>
        public void Assign(TRowAttributeList Source)
        {
            FList.Clear();
            FList.AddRange(Source.FList);
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
