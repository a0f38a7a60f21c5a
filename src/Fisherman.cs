/*
 * Drives one fisherman: it plays the cast, idle, pull and operating clips through its UIAnimator
 * and keeps its profile's earnings and level in step with upgrade purchases. Init attaches the
 * profile, and until then upgrade events are ignored. When a purchase matches the profile's
 * upgrade id, the values are re-read from UpgradesManager, Upgraded fires, and the child particle
 * system is shown. Only the fisherman marked as the player answers screen taps with a pull.
 */
using UnityEngine;
using Core.Utils;
using Core;

public class Fisherman : BaseBehaviour {

    const string ANIM_FISHPULL = "FishPull";
    const string ANIM_FISHCAST = "FishCast";
    const string ANIM_FISHIDLE = "FishIdle";
    const string ANIM_FISHOPERATING = "FishOperating";

    protected FishermanProfile m_fishermanProfile;

    [SerializeField]
    private bool m_isPlayer = false;

    private UI.UIAnimator m_uiAnimator;

    private ParticleSystem m_levelUpParticles;

    public System.Action Upgraded;
    public void SendEventUpgraded()
    {
        if(Upgraded != null)
        {
            Upgraded();
        }
    }

    public FishermanProfile Profile
    {
        get
        {
            return m_fishermanProfile;
        }
    }

    public bool IsPlayer()
    {
        return m_isPlayer;
    }

    protected override void Awake()
    {
        base.Awake();

        // Subscribed in Awake and removed in OnDestroy, so the handlers stay live while the object
        // is disabled.
        GameEvents.UpgradePurchased += GameEventsUpgradePurchased;
        GameEvents.ScreenTapped += HandleScreenTapped;

        m_uiAnimator = GetComponent<UI.UIAnimator>();

        m_levelUpParticles = GetComponentInChildren<ParticleSystem>();
        if(m_levelUpParticles != null)
        {
            // Hidden until the first matching upgrade switches it on.
            m_levelUpParticles.gameObject.SetActive(false);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        GameEvents.UpgradePurchased -= GameEventsUpgradePurchased;
        GameEvents.ScreenTapped -= HandleScreenTapped;
    }

    void HandleScreenTapped()
    {
        if(m_isPlayer)
        {
            PlayPullAnimation();
        }
    }

    void GameEventsUpgradePurchased(UpgradeId upgradeType)
    {
        if (m_fishermanProfile != null && m_fishermanProfile.upgradeId == upgradeType)
        {
            // Both values are taken from the manager rather than worked out here. They are set
            // before SendEventUpgraded, so listeners read the new numbers.
            m_fishermanProfile.earningsPerSecond = Core.Utils.MonoSingleton<UpgradesManager>.Instance.GetEarningsPerSecond(upgradeType, -1);
            m_fishermanProfile.level = Core.Utils.MonoSingleton<UpgradesManager>.Instance.GetLevel(upgradeType);

            SendEventUpgraded();

            if (m_levelUpParticles != null)
            {
                m_levelUpParticles.gameObject.SetActive(true);
                // With loop off, the effect does not repeat.
                m_levelUpParticles.loop = false;
            }
        }

        
    }

    //We seperate it this way to allow for future changes
    public void Init(FishermanProfile profile)
    {
        m_fishermanProfile = profile;
    }

    public void PlayCastAnimation(System.Action callback = null)
    {
        m_uiAnimator.PlayAnimation(ANIM_FISHCAST, callback, 0.0f, false);
    }

    public void PlayIdleAnimation(System.Action callback = null)
    {
        m_uiAnimator.PlayAnimation(ANIM_FISHIDLE, callback,0.0f,false);
    }

    public void PlayPullAnimation(System.Action callback = null)
    {
        m_uiAnimator.PlayAnimation(ANIM_FISHPULL, callback, 0.0f, false);
    }

    public void PlayOperatingAnimation(System.Action callback = null)
    {
        m_uiAnimator.PlayAnimation(ANIM_FISHOPERATING, callback, 0.0f, false);
    }

    public float GetCurrentAnimationLenght()
    {
        // Length in seconds of the current state on base layer 0 of the Animator behind the
        // UIAnimator.
        return m_uiAnimator.GetAnimator().GetCurrentAnimatorStateInfo(0).length;
    }
}
