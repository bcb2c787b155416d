/*
 * Declares an empty subclass of HeroBase that inherits all its public stat fields.
 */
using UnityEngine;

namespace HotILRuntime
{
  public class HeroLiSha : HeroBase
  {
  }
}
