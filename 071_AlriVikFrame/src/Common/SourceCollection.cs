using System.Collections.ObjectModel;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 数据视图的行集合
    /// </summary>
    public class SourceCollection<T> : ObservableCollection<T>
    {
        public static SourceCollection<T> Create() => new SourceCollection<T>();
    }
}
