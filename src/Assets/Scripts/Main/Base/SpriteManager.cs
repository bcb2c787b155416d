/*
 * Caches sprites loaded from Resources by path and counts the users of each path, so repeated
 * loads of one path return the same Sprite.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 图片的加载和回收，同一路径共用一张
    /// </summary>
    public class SpriteManager
    {
        private readonly Dictionary<string, Sprite> spriteDic = new Dictionary<string, Sprite>();
        private readonly Dictionary<string, int> useCount = new Dictionary<string, int>();

        public Sprite LoadSprite(string path)
        {
            if (!spriteDic.ContainsKey(path))
            {
                spriteDic[path] = Resources.Load<Sprite>(path);
                useCount[path] = 0;
            }
            // Each load adds one user, so two loads of a path leave its count at 2.
            useCount[path]++;
            return spriteDic[path];
        }

        /// <summary>
        /// 回收，没人用并且 isDestroy 时从缓存里删掉
        /// </summary>
        public void RecycleSprite(Sprite sp, string path, bool isDestroy)
        {
            if (!useCount.ContainsKey(path))
            {
                return;
            }
            useCount[path]--;
            // An entry leaves the cache only when its count reaches zero on a call with isDestroy;
            // without it the entry stays and the next load reuses it.
            if (useCount[path] <= 0 && isDestroy)
            {
                spriteDic.Remove(path);
                useCount.Remove(path);
            }
        }
    }
}
