namespace HotILRuntime
{
    /// <summary>
    /// 公告
    /// </summary>
    public class GongGaoManager
    {
        public int gongGaoId;
        public bool isRead = true;
    }
}
