namespace ZALRIZA.AppBase.Notify
{
    /// <summary>
    /// None comes first so a default value sends no notification.
    /// </summary>
    public enum NotifySomething
    {
        None,
        /// <summary>
        /// 全部重算
        /// </summary>
        Calculate,
        VmRef,
        VmRefUnion,

        InvDetail_Single,

        /// <summary>
        /// 增删改
        /// </summary>
        CURD,
    }
}
