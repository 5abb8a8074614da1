namespace NjXMLAddressManagerUnit
{
    public partial class TNjXMLAddressManager
    {
        /// <summary>
        /// A condition (or loop address) as stored holds its addresses in full (as TXMLAddress.ToString writes them: a
        /// "ca-address" element). Compressed, each is "[n]": n is the address's index in this manager (an address alike
        /// one the manager holds takes that one's index, a new one is added), as the report compiler's conditions name
        /// their addresses.
        /// </summary>
        public string CompressCondition(string aCondition)
        {
            string Source = aCondition ?? "";
            string Start = "<" + TXMLAddress.cCaAddressElement;
            string Result = "";
            int Position = 0;
            while (true)
            {
                int First = Source.IndexOf(Start, Position, System.StringComparison.Ordinal);
                if (First < 0)
                    break;
                int Close = Source.IndexOf('>', First);
                if (Close < 0)
                    break;
                int Last;
                if (Source[Close - 1] == '/')
                    Last = Close + 1;
                else
                {
                    string EndTag = "</" + TXMLAddress.cCaAddressElement + ">";
                    int End = Source.IndexOf(EndTag, Close, System.StringComparison.Ordinal);
                    if (End < 0)
                        break;
                    Last = End + EndTag.Length;
                }
                Result = Result + Source.Substring(Position, First - Position) + "[" + IndexOfAddress(Source.Substring(First, Last - First)) + "]";
                Position = Last;
            }
            return Result + Source.Substring(Position);
        }

        internal int IndexOfAddress(string aDescription)
        {
            TXMLAddress Address = new TXMLAddress(aDescription);
            string Text = Address.ToString();
            for (int i = 0; i < FAddresses.Count; i++)
                if (FAddresses[i].ToString() == Text)
                    return i;
            FAddresses.Add(Address);
            return FAddresses.Count - 1;
        }
    }
}
