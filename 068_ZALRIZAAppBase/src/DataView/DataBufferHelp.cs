/*
 * Finds the buffer entry holding an object: the entry itself, or a view model whose Value is that
 * object.
 */
using System.Linq;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// 在数据视图的行缓冲中查找数据
    /// </summary>
    public static partial class DataBufferHelp
    {
        /// <summary>
        /// 找到装有该数据的行（行本身，或 Value 为该数据的行视图模型）
        /// </summary>
        public static bool TryFind(IDataCore dataview, object data, out object row)
        {
            // Uses reference equality only, so an equal copy is not found; the first entry in
            // buffer order wins.
            row = dataview.DataBuffer.FirstOrDefault(m => ReferenceEquals(m, data) || (m is IItemViewModel vm && ReferenceEquals(vm.Value, data)));
            return row != null;
        }
    }
}
