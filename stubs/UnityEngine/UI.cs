// Unity 引擎的替身（UnityEngine.UI、UnityEngine.Events）：屏幕替身，设置文字、输入和图片时打印 `name: value`。
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// Unlike Unity's UnityEvent, neither event class here has RemoveListener or
    /// RemoveAllListeners, so listeners can only be added.
    /// </summary>
    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in calls.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Text : Behaviour
    {
        private string mText = "";
        public string text { get { return mText; } set { mText = value; Console.WriteLine(name + ": " + value); } }
    }

    public class InputField : Behaviour
    {
        private string mText = "";
        /// <summary>
        /// Setting text here raises no event, unlike Unity, whose InputField fires onValueChanged
        /// when its text changes.
        /// </summary>
        public string text { get { return mText; } set { mText = value; Console.WriteLine(name + ": " + value); } }
    }

    public class Image : Behaviour
    {
        private Sprite mSprite;
        public Sprite sprite { get { return mSprite; } set { mSprite = value; Console.WriteLine(name + ": " + value); } }
    }

    public class Toggle : Behaviour
    {
        private bool mIsOn;
        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();
        public bool isOn
        {
            get { return mIsOn; }
            set { if (mIsOn == value) return; mIsOn = value; onValueChanged.Invoke(value); }
        }
    }

    public class Slider : Behaviour
    {
        private float mValue;
        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();
        public float value
        {
            get { return mValue; }
            set { if (mValue == value) return; mValue = value; onValueChanged.Invoke(value); }
        }
    }
}
