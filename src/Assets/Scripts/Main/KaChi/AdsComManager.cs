namespace HotILRuntime
{
    /// <summary>
    /// 看广告
    /// </summary>
    public class AdsComManager
    {
        /// <summary>
        /// 1 赚金币，2 刷新卡池
        /// </summary>
        public int selectLv;
    }
}
