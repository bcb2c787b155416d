// 广告 SDK 的替身：激励视频“播放”三秒（打印开始和结束），播完在主线程回调。
using System;
using System.Collections;
using UnityEngine;

namespace AdSDK
{
    public class AdManager : MonoBehaviour
    {
        public static void ShowRewardedAd(Action onRewarded)
        {
            AdManager ad = new GameObject("AdManager").AddComponent<AdManager>();
            ad.StartCoroutine(ad.Play(onRewarded));
        }

        private IEnumerator Play(Action onRewarded)
        {
            Debug.Log("广告开始播放");
            yield return new WaitForSeconds(3);
            Debug.Log("广告播放完毕");
            Destroy(gameObject);
            onRewarded();
        }
    }
}
