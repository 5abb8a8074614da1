using System;
using SortedObjectListUnit;

namespace Attrarr
{
    public partial class TSRUInfoClass : IDisposable
    {
    }

    public partial class TFieldInfoObj
    {
    }

    /// <summary>
    /// Inherits ordering and lookup from TSortedObjectList.
    /// </summary>
    public partial class TArrInfoList : TSortedObjectList
    {
    }

    public partial class TArrFieldInfo : IDisposable
    {
    }
}
