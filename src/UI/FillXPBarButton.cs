/*
 * Offers a rewarded video that tops the player's XP up to the next level when they end close to
 * it. TryShowButton shows the button only if the ad location can serve, there is internet, the
 * pending award will not level up, and the XP still missing after that award is below the
 * configured range. A finished video grants whatever XP is then required to level up, runs the
 * optional callback and hides the button.
 */
using System;
using Core.Ads;
using Core.Analytics;
using Core.Audio;
using Core.Utils;
using Core.XP;
using Evrario;
using EvrarioObjects;
using UnityEngine;

namespace UI
{
    public class FillXPBarButton : BaseBehaviour
    {
        public const string LOCATION_FILL_UP = "fill_xp";
        public const string AUDIO_FILL_XP = "fill_xp";
        
        
        [SerializeField] private GameObject m_button;

        private Action m_videoCallback;
        
        
        
        public void Config(int xpToGive, System.Action callBack = null)
        {
            TryShowButton(xpToGive);
            m_videoCallback = callBack;
        }
        
        
        public void OnPressed()
        {
            AudioManager.Instance.PlayOneShot(AUDIO_FILL_XP);
        
            SendPressedAnalytics();
        
            AdsManager.Instance.ShowUserRequestedAd((result =>
                                                {
                                                    switch (result)
                                                    {
                                                        case AdsManager.VideoResult.Finished:
                                                        {
                                                            AwardXP();
                                                            break;
                                                        }
                                                        // A plain failure leaves the button visible for
                                                        // another attempt.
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
                                                }),LOCATION_FILL_UP);
        }
    

        /// <summary>
        /// Grants the full amount still required at the moment the ad finishes, not the earlier
        /// award, so the player reaches the next level.
        /// </summary>
        private void AwardXP()
        {
            XPManager.Instance.GiveXP(XPManager.Instance.GetXPRequiredToLevelUp());
            if (m_videoCallback != null)
            {
                m_videoCallback();
            }
            m_button.SetActive(false);
        }


        void SendDisplayedAnalytics()
        {
            Dispatcher.SendEvent("video_to_level_up_offered");
        }
    
        void SendPressedAnalytics()
        {
            Dispatcher.SendEvent("video_to_level_up_accepted");
        }

        public void TryShowButton(int xpToGive)
        {
            GameSettings settings = GameSettingsManager.Instance.GetGameSettings();
            int requiredXp = XPManager.Instance.GetXPRequiredToLevelUp();
            int range = settings.xpSystemSettings.videoForLevelUpXPRange;
            bool willLevelUp = XPManager.Instance.WillLevelUp(xpToGive);
            bool canShowRequestedAdAtThisLocation = AdsManager.Instance.CanShowUserRequestedAd(LOCATION_FILL_UP);
            // XP still missing after this award, floored at zero; with 120 required, 100 given and
            // a range of 50, 20 remains and 50 > 20 puts it in the buffer.
            bool isInBufferArea = range > Mathf.Clamp(requiredXp - xpToGive,0f,float.MaxValue);
            bool hasInternetConnection = Application.internetReachability != NetworkReachability.NotReachable;
        
            //Gate-keeper return early if not allowed
            if (canShowRequestedAdAtThisLocation && isInBufferArea && hasInternetConnection &&!willLevelUp)
            {
                m_button.SetActive(true);
                SendDisplayedAnalytics();
            }
            else
            {
                // Every other case hides the button, so repeated calls keep it in step with the
                // current conditions.
                m_button.SetActive(false);
            }
        }

               }
}
