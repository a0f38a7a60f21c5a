// Small working replacement for the studio's shared boot sequence (Core.Bootstrap) and debugger.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    /// <summary>
    /// Fills the init list with the boot steps, lets the game append its own, and runs them in
    /// order when the boot object wakes; each step is reported as it runs.
    /// </summary>
    public class Bootstrap : MonoBehaviour
    {
        protected List<Action> m_initList = new List<Action>();

        protected virtual void Awake()
        {
            m_initList.Add(InitDebugger);
            m_initList.Add(InitServer);
            m_initList.Add(InitGameSettings);
            m_initList.Add(InitSaveDataManager);
            m_initList.Add(InitProductManager);
            m_initList.Add(InitCrossPromotionInterstitialsAndBanners);
            m_initList.Add(InitAdsCanShowInterstitial);
            m_initList.Add(CheckProjectEnableSlowDeviceCheck);
            m_initList.Add(InitSubscriptionManager);
            AmmendInitList();
            Init();
        }

        protected virtual void Init()
        {
            foreach (Action step in m_initList)
            {
                Debug.Log("boot: " + step.Method.Name);
                step();
            }
        }

        protected virtual void Start() { }
        protected virtual void InitDebugger() { }
        protected virtual void InitServer() { }
        protected virtual void InitGameSettings() { }
        protected virtual void InitSaveDataManager() { }
        protected virtual void InitProductManager() { }
        protected virtual void InitCrossPromotionInterstitialsAndBanners() { }
        protected virtual void InitAdsCanShowInterstitial() { }
        protected virtual void CheckProjectEnableSlowDeviceCheck() { }
        protected virtual void InitSubscriptionManager() { }
        protected virtual void AmmendInitList() { }
    }
}

namespace Core.Debugging
{
    public static class Debugger
    {
        /// <summary>
        /// The enum of the systems that log through the debugger.
        /// </summary>
        public static Type Systems { get; private set; }

        public static void Init(Type systems, Type extraSystems)
        {
            Systems = systems;
            Debug.Log("debugger systems: " + string.Join(", ", Enum.GetNames(systems)));
        }
    }
}
