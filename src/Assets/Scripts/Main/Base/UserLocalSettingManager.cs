/*
 * Keeps user settings and a table of strings keyed by int in one JSON file under the persistent
 * data path. The file is read on first access and then kept in memory, and every setter rewrites
 * the whole file.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 本地的用户设置
    /// </summary>
    public class UserSettingData
    {
        public string Account = "";
        public string Password = "";
        /// <summary>
        /// 服务器给的注册标记，没注册过时是 "0"
        /// </summary>
        public string ServerStr = "0";
        /// <summary>
        /// Volumes start at 1, the top of the AudioSource volume range, when no file exists.
        /// </summary>
        public float AuBeiJingValue = 1;
        public float AuAnNiuValue = 1;
        public float AuEffctValue = 1;
    }

    /// <summary>
    /// 本地设置的读写，保存在 persistentDataPath 下的文件里
    /// </summary>
    public class UserLocalSettingManager
    {
        private class LocalData
        {
            public UserSettingData Data = new UserSettingData();
            /// <summary>
            /// 通用的设置：1001 注册时间，1002 隐私协议
            /// </summary>
            public Dictionary<int, string> ComStr = new Dictionary<int, string>();
        }

        /// <summary>
        /// IncludeFields is needed because System.Text.Json skips public fields by default, and
        /// these classes keep their data in fields.
        /// </summary>
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        private LocalData local;

        private string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "UserSetting.json"); }
        }

        private LocalData Load()
        {
            if (local == null)
            {
                // With no file a fresh LocalData with defaults is used; nothing is written until
                // the first save.
                local = File.Exists(FilePath) ? JsonSerializer.Deserialize<LocalData>(File.ReadAllText(FilePath), options) : new LocalData();
            }
            return local;
        }

        private void Save()
        {
            // CreateDirectory does nothing when the folder exists and makes it otherwise, so the
            // write below has a folder.
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Load(), options));
        }

        public UserSettingData GetUserData()
        {
            // Returns the cached object itself, so edits to it stay in memory until SetUserData or
            // WriteNewComStr saves the file.
            return Load().Data;
        }

        public void SetUserData(UserSettingData data)
        {
            Load().Data = data;
            Save();
        }

        public void WriteNewComStr(int id, string str)
        {
            Load().ComStr[id] = str;
            Save();
        }

        /// <summary>
        /// This is the live dictionary; entries added to it directly are written only when a later
        /// setter saves.
        /// </summary>
        public Dictionary<int, string> GetComStrDic()
        {
            return Load().ComStr;
        }
    }
}
