namespace HotILRuntime
{
    /// <summary>
    /// 主工程的单例，沿用热更的 ILRSingleton
    /// </summary>
    public class Singleton<T> : ILRSingleton<T> where T : new()
    {
    }
}
