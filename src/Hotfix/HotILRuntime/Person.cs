/*
 * Declares an empty public class named Class1, with no members.
 */
using UnityEngine;
namespace HotILRuntime
{
  public class Class1
  {
  }
}
