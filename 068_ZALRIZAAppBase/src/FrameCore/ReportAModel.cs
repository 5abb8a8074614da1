/*
 * Models a node in an ordered parent/child tree that carries document bytes, thumbnail bytes and
 * extra settings held as a serialized byte blob. Callers read the settings as a typed object
 * through PropBag and write them back through SetPropBag, which share a cached copy.
 */
using System.ComponentModel;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.FrameCore
{
    /// <summary>
    ///  全部通过Json存储属性
    ///    IsReport 
    ///    LinkType - Normal,AddUpLink,IJAdd,IJSub,
    /// </summary>
    public abstract class ReportAModel : AModel, IIdPid, IODR, INotifyPropertyChanged
    {
        /// <summary>
        /// Cached result of deserializing Properties; null means it has not been read yet.
        /// </summary>
        protected object _PropBag;

        public string PID { get; set; }

        [NotNullAttribute]
        public string Name { get; set; }

        public bool IsReport { get; set; }

        public byte[] Doc { get; set; }

        public byte[] Thumbnail { get; set; }


        /// <summary>
        /// Serialized bytes behind PropBag and SetPropBag.
        /// </summary>
        public byte[] Properties { get; set; }

        public int ProjectX { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// 链接类型，区分普通链接和累计，IJ收支部分
        /// </summary>
        [MetaField(typeof(LinkType), FieldControlType = FieldControlType.EnumRadio)]
        public LinkType LinkType { get; set; }

        /// <summary>
        /// 同级排序
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// 子级排序总数
        /// </summary>
        public int ODRInChilds { get; set; }

        /// <summary>
        /// 显示级别
        /// </summary>
        public int Level { get; set; }

        public virtual T PropBag<T>()
        {
            if (_PropBag == null)
            {
                // Deserializes only on the first call; later calls return the cached object, even
                // if Properties has since been assigned directly.
                _PropBag = JsonSerializer<T>.Deserialize(Properties);
            }
            return (T)_PropBag;
        }
        public virtual void SetPropBag<T>(T PropBag)
        {
            Properties = JsonSerializer<T>.Serialize(PropBag);
            // Clears the cache so the next PropBag call deserializes the new bytes instead of
            // returning an old object.
            _PropBag = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
