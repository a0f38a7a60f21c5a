// Small working replacement for the studio's UI framework: named animations, the screen stack on
// the canvas, popups (reported when shown), UI events, and the screen observers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Plays a named clip on the object's Animator and calls back when it ends; a newer clip
    /// replaces one still playing, whose callback is then dropped.
    /// </summary>
    public class UIAnimator : MonoBehaviour
    {
        private int m_playing;

        public Animator GetAnimator()
        {
            return GetComponent<Animator>();
        }

        public void PlayAnimation(string animationName, Action callback = null, float delay = 0f, bool loop = false)
        {
            StartCoroutine(Play(animationName, callback, delay, loop, ++m_playing));
        }

        private IEnumerator Play(string animationName, Action callback, float delay, bool loop, int id)
        {
            if (delay > 0f)
            {
                yield return new WaitForSeconds(delay);
            }
            do
            {
                if (id != m_playing)
                {
                    yield break;
                }
                GetAnimator().Play(animationName);
                yield return new WaitForSeconds(GetAnimator().GetCurrentAnimatorStateInfo(0).length);
            }
            while (loop);
            if (id == m_playing && callback != null)
            {
                callback();
            }
        }
    }

    /// <summary>
    /// Lives on the canvas: a pushed screen is a copy of the screen prefab registered under that
    /// name, placed on the canvas; a pop destroys the top one.
    /// </summary>
    public class ScreenManager : Core.Utils.MonoSingleton<ScreenManager>
    {
        [SerializeField] private GameObject[] m_screens;
        private readonly List<GameObject> m_stack = new List<GameObject>();

        public GameObject GetCanvas()
        {
            return gameObject;
        }

        public GameObject PushScreen(string screenName)
        {
            GameObject screen = Instantiate(m_screens.First(s => s.name == screenName), transform);
            m_stack.Add(screen);
            Debug.Log("screen shown: " + screenName);
            return screen;
        }

        public void PopScreen()
        {
            GameObject top = m_stack[m_stack.Count - 1];
            m_stack.Remove(top);
            Debug.Log("screen closed: " + top.name);
            Destroy(top);
        }
    }

    public static class UIEvents
    {
        public static event Action<InventoryItemAccessor> ItemEquipped;

        public static void SendItemEquipped(InventoryItemAccessor item)
        {
            ItemEquipped?.Invoke(item);
        }
    }

    public class PopupBase : MonoBehaviour
    {
        /// <summary>
        /// Shows the popup on the canvas and reports it.
        /// </summary>
        public static T ShowPopup<T>(string path) where T : PopupBase, new()
        {
            var popup = new GameObject(path);
            popup.transform.SetParent(ScreenManager.Instance.GetCanvas().transform, false);
            Debug.Log($"popup shown: {typeof(T).Name} ({path})");
            return popup.AddComponent<T>();
        }
    }

    public class PopupNoConnection : PopupBase { }
}

public enum ScreenID { GAMEPLAY_SCREEN }

/// <summary>
/// Asks for a rating on the screen it is given.
/// </summary>
public class RateAppManager : Core.Utils.MonoSingleton<RateAppManager>
{
    public ScreenID PopupScreen { get; private set; }

    public void SetPopupScreen(ScreenID screen) { PopupScreen = screen; }
}

/// <summary>
/// Follows which menu screen is showing.
/// </summary>
public class MenuObserver : Core.Utils.MonoSingleton<MenuObserver>
{
    public ScreenID CurrentScreen { get; private set; }

    public void SetCurrentScreen(ScreenID screen) { CurrentScreen = screen; }
}
