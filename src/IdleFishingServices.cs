using Core.Utils;

/// <summary>
/// The game's connection to its server; the boot only creates it.
/// </summary>
public class IdleFishingServer : MonoSingleton<IdleFishingServer> { }

/// <summary>
/// The game's saved-data owner; the boot only creates it.
/// </summary>
public class IdleFishingSaveManager : MonoSingleton<IdleFishingSaveManager> { }

/// <summary>
/// The game's VIP subscription; the boot only creates it.
/// </summary>
public class IdleFishingSubscriptionManager : MonoSingleton<IdleFishingSubscriptionManager> { }

/// <summary>
/// The game's missions of several steps; the boot only creates it.
/// </summary>
public class FishMultiMissionHandler : MonoSingleton<FishMultiMissionHandler> { }
