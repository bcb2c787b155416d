/*
 * Holds sample constructors and static, instance and generic methods that only write messages to
 * the Unity log, which makes them simple call targets from other code. The one-argument
 * constructor stores its value in ID.
 */
using UnityEngine;
namespace HotILRuntime
{
  public class TestAAA
  {
    public int ID { get; set; }

    public TestAAA()
    {

    }

    public TestAAA(int a)
    {
      ID = a;
    }

    public static void TestHello()
    {
      Debug.Log("Hello world 16+++++++");
    }

    public static void TestGetA(int a)
    {
      Debug.Log("调用了静态带参函数,参数是:" + a.ToString());
    }

    public void TestFJ1()
    {
      Debug.Log("调用了非静态函数TestFJ1");
    }

    public void TestFJ2(int a)
    {
      Debug.Log("调用了非静态函数TestFJ2,参数是:" + a.ToString());
    }

    public static void DownLoad<T>(T a)
    {
      
      Debug.Log("调用了泛型方法:" + a.ToString());
    }
  }
}
