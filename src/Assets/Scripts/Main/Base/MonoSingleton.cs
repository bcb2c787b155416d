/*
 * Gives each MonoBehaviour type T one global instance, and Instance makes a GameObject named after
 * T when none exists yet.
 */
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 挂在物体上的单例，没有时自己创建一个物体
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    // AddComponent runs Awake at once on the new active object, and Awake sets
                    // instance before the getter returns; a subclass that overrides Awake must
                    // call base.Awake or instance stays null.
                    new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return instance;
            }
        }

        protected virtual void Awake()
        {
            instance = this as T;
        }
    }
}
