/*
 * Adds the game's own boot steps on top of Core.Bootstrap. Each overridden Init hook calls a game
 * singleton's Touch or registers game data with a shared manager, and AmmendInitList appends quest
 * and upgrade setup to the init list. Init turns off multitouch and limits rotation to the two
 * portrait orientations. Start asks once for storage permission and sets the gameplay screen as
 * the current screen for the rate-app popup and the menu observer.
 */
using UnityEngine;

public class IdleFishingBootstrap : Core.Bootstrap
{
	private const string PERMISSIONS_ASKED = "permissions_asked";

	private const float LONG_SCREEN_ORTOSIZE = 6.0f;
	
	protected override void Init()
	{
		base.Init();

		// Input then reports only one touch, so a second finger does not register as a separate
		// tap.
		Input.multiTouchEnabled = false;

		LockScreen();
	}

	public void LockScreen()
	{
		Screen.autorotateToLandscapeRight = false;
		Screen.autorotateToLandscapeLeft = false;
		Screen.autorotateToPortrait = true;
		Screen.autorotateToPortraitUpsideDown = true;
		// AutoRotation follows the device, but with both landscape flags off it can only switch
		// between upright and upside-down portrait.
		Screen.orientation = ScreenOrientation.AutoRotation;
	}

	protected override void InitDebugger()
	{
		Core.Debugging.Debugger.Init(typeof(IdleFishingSystems.Systems), null);
	}

	protected override void InitServer()
	{
		IdleFishingServer.Instance.Touch();   
	}

	protected override void InitGameSettings()
	{
		IdleFishingGameSettingsManager.Instance.Touch();
	}

	protected override void InitSaveDataManager()
	{
		IdleFishingSaveManager.Instance.Touch();
	}

	protected override void InitProductManager()
	{
		Core.Utils.MonoSingleton<Kanga.Market.ProductManager>.Instance.RegisterProducts(new IdleFishingProducts());
	}

	protected override void InitCrossPromotionInterstitialsAndBanners()
	{
		CrossPromotionInterstitialPopup.ConfigureCrossPromotionAds(Core.Ads.CrossPromotionLocations.INTERSTITIAL, Core.Ads.CrossPromotionLocations.BOOT_INTERS);
		CrossPromotionBanner.ConfigureCrossPromotionBannerAds(Core.Ads.CrossPromotionLocations.BANNER);
	}

	protected override void InitAdsCanShowInterstitial()
	{
		Core.Utils.MonoSingleton<Core.Ads.AdsManager>.Instance.SetCanShowIntersitialAtLocationDelegate(Kanga.GameSettingsManager.CanShowInterstitialAtLocation);
	}

	/// <summary>
	/// Empty override: this game runs nothing for this hook.
	/// </summary>
	protected override void CheckProjectEnableSlowDeviceCheck()
	{

	}

	protected override void InitSubscriptionManager()
	{
		IdleFishingSubscriptionManager.Instance.Touch();
	}

	private void InitQuestSystem()
	{
		Kanga.QuestSystemKanga.Initialize();
		Core.Utils.MonoSingleton<FishMultiMissionHandler>.Instance.Touch();
	}

	private void InitUpgrades()
	{
		Core.Utils.MonoSingleton<UpgradesManager>.Instance.Touch();
	}

	protected override void AmmendInitList()
	{
		// Quest setup is added before upgrades, so it comes first in list order.
		m_initList.Add(InitQuestSystem);
		m_initList.Add(InitUpgrades);
	}

	protected override void Awake()
	{
		base.Awake();
	}

	protected override void Start()
	{
		base.Start();

		// The flag is written before the request, so the prompt appears at most once even if it is
		// refused. When permission is already granted, the flag stays 0 and the check repeats on
		// each start.
		if (PlayerPrefs.GetInt(PERMISSIONS_ASKED, 0) == 0 && !Core.Utils.MonoSingleton<Core.Utils.DeviceSettingsManager>.Instance.Settings.HasStoragePermission())
		{
			PlayerPrefs.SetInt(PERMISSIONS_ASKED, 1);
			Core.Utils.MonoSingleton<Core.Utils.DeviceSettingsManager>.Instance.Settings.RequestStoragePermision(Core.Localisation.TextManager.Get("Android.StoragePermissionTitle"), Core.Localisation.TextManager.Get("Android.StoragePermissionBody"), Core.Localisation.TextManager.Get("Android.Okay"));
		}

		Core.Utils.MonoSingleton<RateAppManager>.Instance.SetPopupScreen(ScreenID.GAMEPLAY_SCREEN);
		Core.Utils.MonoSingleton<MenuObserver>.Instance.SetCurrentScreen(ScreenID.GAMEPLAY_SCREEN);
	}
}
