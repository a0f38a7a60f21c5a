using UnityEngine;

public enum BoostId { AUTOTAP, DOUBLE_SPEED, DOUBLE_VALUE, GRENADE, NUKE, TRAWLER }

/// <summary>
/// A boost's client-side data; its timings come from the server settings by its ID.
/// </summary>
public class BoostScriptable : ScriptableObject
{
    public BoostId boostId;
}
