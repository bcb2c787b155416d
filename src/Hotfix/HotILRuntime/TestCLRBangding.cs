/*
 * Declares a class whose only static method, RunT, does nothing.
 */
using UnityEngine;

namespace HotILRuntime
{
  public class TestCLRBangding
  {
    public static void RunT()
    {
    }
  }
}
