/*
 * Declares an empty public class named TestInheritance, with no members.
 */
using UnityEngine;
namespace HotILRuntime
{
  public class TestInheritance
  {
  }
}
