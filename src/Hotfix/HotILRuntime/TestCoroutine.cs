/*
 * Run starts TestCor through StartCoroutine on the GameStartManager instance; the coroutine logs,
 * waits three seconds of scaled time, then logs again.
 */
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using System.Collections;
using UnityEngine;

namespace HotILRuntime
{
  public class TestCoroutine
  {
    public static void Run()
    {
      MonoSingleton<GameStartManager>.Instance.StartCoroutine(TestCor());
    }

    public static IEnumerator TestCor()
    {
      Debug.Log("打印了3s启动携程成功:" + Time.deltaTime.ToString());
      yield return new WaitForSeconds(3);
      Debug.Log("打印了3s启动携程结束:" + Time.deltaTime.ToString());
    }

  }
}
