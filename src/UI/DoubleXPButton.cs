/*
 * Offers a rewarded video that grants an extra XP award after a level's XP is earned. Config
 * stores the amount and runs TryShowDoubleXpButton, which hides the button with no internet, when
 * the ad location cannot serve, or when the award would level the player up, and otherwise shows
 * it on a random roll. Pressing it plays a sound, logs analytics and requests the ad; only a
 * finished video gives the stored XP, runs the optional callback and hides the button.
 */
using Core.Ads;
using Core.Analytics;
using Core.Utils;
using Core.XP;
using Evrario;
using EvrarioObjects;
using UnityEngine;

namespace UI
{
    public class DoubleXPButton : BaseBehaviour
    {
        /// <summary>
        /// The same string serves as the ad location key here and, separately, as the audio key
        /// below.
        /// </summary>
        public const string LOCATION_DOUBLE_XP = "double_xp";
        public const string AUDIO_DOUBLE_XP = "double_xp";
        
        [SerializeField] private GameObject m_doubleXPButton;
        private int m_xpToGive;
        
        /// <summary>
        /// Read only inside the ad result, so storing it after the visibility check in Config still
        /// makes it available when the press happens.
        /// </summary>
        private System.Action m_videoCallback;
        public void Config(int xpToGive, System.Action callBack = null)
        {
            m_xpToGive = xpToGive;
            TryShowDoubleXpButton();
            m_videoCallback = callBack;
        }
        

        public void OnDoubleXPPressed()
        {
            Core.Audio.AudioManager.Instance.PlayOneShot(AUDIO_DOUBLE_XP);
            
            SendDoubleXPPressedAnalytics();
        
            // The callback runs when the ad reports its result; m_xpToGive is read then, so a
            // later Config call would change the amount granted.
            AdsManager.Instance.ShowUserRequestedAd((result =>
                                               {
                                                   switch (result)
                                                   {
                                                       case AdsManager.VideoResult.Finished:
                                                       {
                                                           XPManager.Instance.GiveXP(m_xpToGive);
                                                           if (m_videoCallback != null)
                                                           {
                                                               m_videoCallback();
                                                               
                                                           }
                                                           m_doubleXPButton.SetActive(false);
                                                           break;
                                                       }
                                                       // A plain failure does nothing, so the button stays
                                                       // active and the player can try again.
                                                       case AdsManager.VideoResult.Failed:
                                                       {
                                                           break;
                                                       }
                                                       case AdsManager.VideoResult.FailedNoInternet:
                                                       {
                                                           PopupBase.ShowPopup<PopupNoConnection>("Prefabs/PopUps/PopUpNoConnection");
                                                           break;
                                                       }
                                                   }
                                               }),LOCATION_DOUBLE_XP);
        }
    
    

        private void SendDoubleXPAnalytics()
        {
            Dispatcher.SendEvent("double_xp_displayed");
        }
    
        private void SendDoubleXPPressedAnalytics()
        {
            Dispatcher.SendEvent("double_xp_accepted");
        }
        public void TryShowDoubleXpButton()
        {
            // A zero or negative amount leaves the button's active state untouched rather than
            // hiding it.
            if (m_xpToGive <=0)
            {
                return;
            }
        
            // The random roll is taken before the gates below, so it happens even when a gate then
            // hides the button.
            var shouldShow = CanShowDoubleXPButton();
            var canShowForThisLocation = AdsManager.Instance.CanShowUserRequestedAd(LOCATION_DOUBLE_XP);
            var willLevelUp = XPManager.Instance.WillLevelUp(m_xpToGive);
            var hasInternet = Application.internetReachability != NetworkReachability.NotReachable;

            if (!hasInternet)
            {
                m_doubleXPButton.SetActive(false);
                return;
            }
            
            //GateKeeper, if it doesn't meet criteria get out of dodge!
            if (!canShowForThisLocation)
            {
                m_doubleXPButton.SetActive(false);
                return;
            }
        
            if (willLevelUp)
            {
                m_doubleXPButton.SetActive(false);
                return;
            }
        
        
            // When the roll fails, the button keeps whatever active state it already had.
            if (shouldShow)
            {
                SendDoubleXPAnalytics();
                m_doubleXPButton.SetActive(true);
            }
        
        }

        public bool CanShowDoubleXPButton()
        {
            GameSettings settings = GameSettingsManager.Instance.GetGameSettings();
            GameSettings.XPSystemSettings xpData = settings.xpSystemSettings;

            // The int overload excludes its upper bound, so this yields 1 to 99; with a percentage
            // of 50, rolls 1 to 50 show the button, 50 out of 99 outcomes, and any value of 99 or
            // more always shows it.
            var random = Random.Range(1, 100);

            if (random <= xpData.xpDoubleButtonShowPercentage)
            {
                return true;
            }

            return false;
        }

    }
}
