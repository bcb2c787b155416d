namespace HotILRuntime
{
    public class FightPropData
    {
        public string Name;
        public string Dis;
    }

    /// <summary>
    /// 战斗道具配置表
    /// </summary>
    public class FightPropDataManager
    {
        public FightPropData GetData(int id) { return null; }
    }
}
