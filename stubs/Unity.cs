// Stand-ins, with only what the game calls, for the Unity engine (one scene), its app store (unpaid
// unless a test sets Paid) and ad network (an ad plays until closed).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// This stub does nothing, while Unity keeps the object across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object aTarget) { }
        /// <summary>
        /// Only scripts on the given GameObject leave the frame loop here, and the object stays,
        /// while Unity destroys the object itself.
        /// </summary>
        public static void DestroyImmediate(Object aTarget) => Engine.Scripts.RemoveAll(s => s.gameObject == aTarget);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        /// <summary>
        /// Here First throws when no component matches, while Unity's GetComponent returns null.
        /// </summary>
        public T GetComponent<T>() => gameObject.mComponents.OfType<T>().First();
    }

    public class MonoBehaviour : Component
    {
        internal HashSet<string> mCalled = new();

        public MonoBehaviour() => Engine.Scripts.Add(this);
    }

    public class GameObject : Object
    {
        public Transform transform = new();
        public bool activeSelf = true;
        internal List<Component> mComponents = new();

        /// <summary>
        /// Only the flag changes in this stub, so Engine.Frame still runs scripts on inactive
        /// objects, which Unity skips.
        /// </summary>
        public void SetActive(bool aValue) => activeSelf = aValue;
        public void SendMessage(string aName) => mComponents.ForEach(c => Engine.Call(c, aName));

        public T AddComponent<T>() where T : Component, new()
        {
            T aComponent = new T { gameObject = this };
            mComponents.Add(aComponent);
            return aComponent;
        }
    }

    public class Transform
    {
        public Vector3 localPosition;
        public Vector3 localScale = new(1, 1, 1);
    }

    public record struct Vector3(float x, float y, float z);

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Mathf
    {
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
    }

    public static class Engine
    {
        public static List<MonoBehaviour> Scripts = new();

        public static void Call(object aTarget, string aName) => aTarget.GetType().GetMethod(aName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(aTarget, null);

        // Awake, then Start, once a script; then Update.
        public static void Frame(float aStep)
        {
            Time.deltaTime = aStep * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (string aName in new[] { "Awake", "Start", "Update" })
                foreach (MonoBehaviour aScript in Scripts.ToArray())
                    if (Scripts.Contains(aScript) && (aName == "Update" || aScript.mCalled.Add(aName)))
                        Call(aScript, aName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        Action<T> mListeners;

        public void AddListener(Action<T> aCall) => mListeners += aCall;
        public void RemoveAllListeners() => mListeners = null;
        public void Invoke(T aArg) => mListeners?.Invoke(aArg);
    }
}

namespace UnityEngine.Purchasing
{
    public record ProductDefinition(string id);
    public record Product(ProductDefinition definition);
    public record PurchaseEventArgs(Product purchasedProduct);

    public static class Store
    {
        public static bool Paid;

        public static void Buy(string aId, Action<PurchaseEventArgs> aOnPaid)
        {
            if (Paid)
                aOnPaid(new PurchaseEventArgs(new Product(new ProductDefinition(aId))));
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static Action mOnClose;

        public static void Show(Action aOnClose) => mOnClose = aOnClose;
        public static void Close() => mOnClose?.Invoke();
    }
}
