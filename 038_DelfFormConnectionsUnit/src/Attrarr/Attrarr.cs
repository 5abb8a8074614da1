using System;
using SortedObjectListUnit;

namespace Attrarr
{
    public partial class TSRUInfoClass : IDisposable
    {
    }

    public class TFieldInfoObj
    {
    }

    /// <summary>
    /// Inherits ordering and lookup from TSortedObjectList.
    /// </summary>
    public class TArrInfoList : TSortedObjectList
    {
    }

    public partial class TArrFieldInfo : IDisposable
    {
    }
}
