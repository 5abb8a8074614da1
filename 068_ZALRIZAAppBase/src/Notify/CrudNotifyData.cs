
/*
 * Carries a create, update or remove notification, in generic and non-generic forms: the
 * operation, a payload type and the payload. The Create factories fill DataType from
 * data.GetType(), so a null data argument throws there. TypeFullName is read from DataType on each
 * access, so DataType must be set before it is read.
 */
namespace ZALRIZA.AppBase.Notify
{
    using System;

    /// <summary>
    ///  {Operation, 操作
    ///Type, 类型
    ///Data} 数据  
    /// </summary>
    public class CrudNotifyData<T>
    {
        public Operation Operation { get; set; }
        public string TypeFullName { get => DataType.FullName; }
        public Type DataType { get; set; }
        public T Data { get; set; }


        public static CrudNotifyData<T> Create(Operation operationType, T data)
        {
            return new CrudNotifyData<T> { DataType = data.GetType(), Operation = operationType, Data = data };
        }
        /// <summary>
        /// Builds a CrudNotifyData for a different type argument T0 from an object payload. The
        /// cast to T0 throws when the payload is not a T0.
        /// </summary>
        public static CrudNotifyData<T0> Create<T0>(Operation operationType, object data)
        {
            return new CrudNotifyData<T0> { DataType = data.GetType(), Operation = operationType, Data = (T0)data };
        }
    }

    public class CrudNotifyData
    {
        public Operation Operation { get; set; }
        public string TypeFullName { get => DataType.FullName; }
        public object Data { get; set; }
        public object Tag { get; set; }
        public Type DataType { get; set; }

        public static CrudNotifyData Create(Operation operationType, object data, object tag = null)
        {
            return Create(operationType, data, data.GetType(), tag);
        }

        /// <summary>
        /// Lets the caller set DataType explicitly instead of using the payload's runtime type.
        /// CrudNotify builds its token from that type's full name.
        /// </summary>
        public static CrudNotifyData Create(Operation operationType, object data, Type DataType, object tag = null)
        {
            return new CrudNotifyData { Data = data, DataType = DataType, Operation = operationType, Tag = tag };
        }
    }
}
