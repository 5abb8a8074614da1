/*
 * A waiting screen whose info text can be changed while it is shown.
 */
namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 可显示提示文字的等待界面
    /// </summary>
    public interface IExtendedSplashScreen
    {
        void SetTextToInfo(string txt);
    }
}
