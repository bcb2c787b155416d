using UnityEngine;
namespace HotILRuntime
{
  /// <summary>
  /// Plain data holder for a hero's stats. The fields are public and carry no range checks.
  /// </summary>
  public class HeroBase
  {
    /// <summary>
    /// 攀爬阶级
    /// </summary>
    public int starLv;
    /// <summary>
    /// 物防
    /// </summary>
    public int wuFang;
    /// <summary>
    /// 法防
    /// </summary>
    public int faFang;
    /// <summary>
    /// 物攻
    /// </summary>
    public int wuGong;
    /// <summary>
    /// 法攻
    /// </summary>
    public int faGong;
    /// <summary>
    /// 闪避
    /// </summary>
    public int shangBi;
    /// <summary>
    /// 体力
    /// </summary>
    public int tiLi;
    /// <summary>
    /// 魔法值
    /// </summary>
    public int moFaZhi;
    /// <summary>
    /// 生命
    /// </summary>
    public int shengMing;
    /// <summary>
    /// 等级
    /// </summary>
    public int lv;
    /// <summary>
    /// Sets all ten stats at once. Every parameter is an int, so passing two of them in swapped
    /// order still compiles.
    /// </summary>
    public void SetHeroData(int mstarLv,
      int mwuFang,
      int mfaFang,
      int mwuGong,
      int mfaGong,
      int mshangBi,
      int mtiLi,
      int mmoFaZhi,
      int mshengMing,
      int mlv)
    {
      starLv = mstarLv;
      wuFang = mwuFang;
      faFang = mfaFang;
      wuGong = mwuGong;
      faGong = mfaGong;
      shangBi = mshangBi;
      tiLi = mtiLi;
      moFaZhi = mmoFaZhi;
      shengMing = mshengMing;
      lv = mlv;
    }
  }
}
