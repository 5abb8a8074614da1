namespace Core
{
    /// <summary>
    /// What an application process tells about itself (IBaseAppProcess.MetaData); its members come
    /// in with the parts that read them.
    /// </summary>
    public class AppProcessMetaData
    {
    }
}
