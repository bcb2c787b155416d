/*
 * Declares an empty public class named TestDelect, with no members.
 */
using UnityEngine;
namespace HotILRuntime
{
  public class TestDelect
  {
  }
}
