// Small working replacement for the studio's shared framework (Core.Utils): the behaviour base,
// singletons, saved data over PlayerPrefs, and the device's settings with its permission dialog.
using System;
using System.Collections;
using UnityEngine;

namespace Core.Utils
{
    public class BaseBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void Start() { }
        protected virtual void OnDestroy() { }

        /// <summary>
        /// Runs the action once the delay has passed.
        /// </summary>
        public void Invoke(Action action, float seconds)
        {
            StartCoroutine(InvokeAfter(action, seconds));
        }

        private IEnumerator InvokeAfter(Action action, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }
    }

    /// <summary>
    /// Instance is the first object whose Awake ran, else one made on first use; Init runs once.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>, new()
    {
        private static T s_instance;

        public static T Instance
        {
            get
            {
                if (s_instance == null)
                {
                    new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return s_instance;
            }
        }

        protected virtual void Awake()
        {
            if (s_instance == null)
            {
                s_instance = (T)this;
                Init();
            }
        }

        protected virtual void Init() { }

        /// <summary>
        /// Only makes sure the instance exists.
        /// </summary>
        public void Touch() { }
    }

    public static class SaveDataManager
    {
        public static bool GetBool(string key, bool defaultValue) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }
        public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
        public static int GetInt(string prefix, string key, int defaultValue) { return PlayerPrefs.GetInt(prefix + key, defaultValue); }
        public static void SetInt(string prefix, string key, int value) { PlayerPrefs.SetInt(prefix + key, value); }
        public static long GetLong(string key, long defaultValue) { return long.Parse(PlayerPrefs.GetString(key, defaultValue.ToString())); }
        public static void SetLong(string key, long value) { PlayerPrefs.SetString(key, value.ToString()); }
        public static string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
    }

    public class DeviceSettingsManager : MonoSingleton<DeviceSettingsManager>
    {
        public DeviceSettings Settings = new DeviceSettings();
    }

    /// <summary>
    /// Stands in for the device: it reports the permission dialog, and nobody grants it.
    /// </summary>
    public class DeviceSettings
    {
        public bool storagePermissionGranted;

        public bool HasStoragePermission() { return storagePermissionGranted; }

        public void RequestStoragePermision(string title, string body, string okay)
        {
            Debug.Log($"permission dialog: {title} | {body} | [{okay}]");
        }
    }
}
