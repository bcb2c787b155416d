namespace HotILRuntime
{
    /// <summary>
    /// 加载条之后要去的界面
    /// </summary>
    public enum UIPanelId
    {
        UIPanel,
        fightLoading,
    }
}
