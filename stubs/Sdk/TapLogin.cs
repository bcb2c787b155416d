// TapTap 登录 SDK 的替身：这台机器上的 TapTap 用户是一个 id，第一次登录时生成并保存，
// 退出后忘掉；回调像真的 SDK 一样在别的线程上。
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

namespace TapSDK
{
    public static class TapLogin
    {
        private static string FilePath => Path.Combine(Application.persistentDataPath, "TapUser.txt");

        public static void Login(Action<string> onSuccess, Action<string> onFail)
        {
            Task.Run(() =>
            {
                try
                {
                    if (!File.Exists(FilePath))
                    {
                        Directory.CreateDirectory(Application.persistentDataPath);
                        File.WriteAllText(FilePath, "tap" + Guid.NewGuid().ToString("N").Substring(0, 12));
                    }
                    onSuccess(File.ReadAllText(FilePath));
                }
                catch (IOException e)
                {
                    onFail(e.Message);
                }
            });
        }

        public static void Logout()
        {
            File.Delete(FilePath);
        }
    }
}
