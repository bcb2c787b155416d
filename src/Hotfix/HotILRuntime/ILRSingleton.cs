/*
 * Creates a single shared T the first time Instance is read, and returns that same object on later
 * reads.
 */
using UnityEngine;

namespace HotILRuntime
{
  public class ILRSingleton<T> where T : new()
  {

    private static T instance; //实例对象
    public static T Instance //访问接口
    {
      get
      {
        if (instance == null)
        {
          instance = new T();
        }
        return instance;
      }
    }

  }

}
