namespace ZALRIZA.AppBase.Notify
{
    public class NotifyData
    {
        /// <summary>
        /// 太傻了,是发送者
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// Not read by the hub; routing uses Token.
        /// </summary>
        public string DataType { get; set; }
        /// <summary>
        /// 消息体
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// 标志信息
        /// </summary>
        public string Token { get; set; }
    }
}
