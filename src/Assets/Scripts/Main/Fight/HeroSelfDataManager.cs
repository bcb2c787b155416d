namespace HotILRuntime
{
    public class HeroSelfData
    {
        public string Name;
        public string Dis;
    }

    /// <summary>
    /// 角色配置表
    /// </summary>
    public class HeroSelfDataManager
    {
        public HeroSelfData GetData(int id) { return null; }
    }
}
