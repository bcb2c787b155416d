/*
 * Plays game audio through three AudioSource objects made in the constructor: a looping background
 * source, a button source and an effect source, each starting at the volume saved in the local
 * user settings. Clips are found by turning an int id into a Music name and loading that name from
 * Resources.
 */
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 声音：背景音乐、按钮音和音效，音量来自本地设置
    /// </summary>
    public class AudioManager
    {
        public enum Music
        {
            关闭1 = 3,
            禁止 = 4,
            登录 = 6,
            insect1 = 7,
            unknow = 8,
        }

        private readonly AudioSource bgmAu;
        private readonly AudioSource btnAu;
        private readonly AudioSource effectAu;

        public AudioManager()
        {
            bgmAu = new GameObject("AuBeiJing").AddComponent<AudioSource>();
            btnAu = new GameObject("AuAnNiu").AddComponent<AudioSource>();
            effectAu = new GameObject("AuEffect").AddComponent<AudioSource>();
            UserSettingData data = Singleton<UserLocalSettingManager>.Instance.GetUserData();
            bgmAu.volume = data.AuBeiJingValue;
            btnAu.volume = data.AuAnNiuValue;
            effectAu.volume = data.AuEffctValue;
        }

        private AudioClip GetClip(int id)
        {
            // The enum name becomes the path, so id 6 loads "Audio/登录"; an id with no enum member
            // turns into its digits, such as "Audio/5".
            return Resources.Load<AudioClip>("Audio/" + ((Music)id).ToString());
        }

        public void PlayBgm(int id)
        {
            bgmAu.clip = GetClip(id);
            bgmAu.loop = true;
            bgmAu.Play();
        }

        public void PlayBtn(int id)
        {
            // PlayOneShot lets quick clicks overlap instead of cutting each other off; its scale
            // multiplies the source volume, so a volume of 0.5 plays at 0.25.
            btnAu.PlayOneShot(GetClip(id), btnAu.volume);
        }

        public void SetBeiJingAu(float value)
        {
            bgmAu.volume = value;
        }

        public void SetAnNiuAu(float value)
        {
            btnAu.volume = value;
        }

        public void SetEffectAu(float value)
        {
            effectAu.volume = value;
        }
    }
}
