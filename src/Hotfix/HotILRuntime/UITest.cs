/*
 * Declares an empty public class named UITest, with no members.
 */
using UnityEngine;
namespace HotILRuntime
{
  public class UITest
  {
  }
}
