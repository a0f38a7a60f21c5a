/*
 * Reads a boost's timing and order values from the server game settings. Every getter goes through
 * GetPowerUpSetting, which fetches the current settings, picks the block that matches the boost
 * id, and falls back to 0 when no block is found. GetRemainingTimeAsString stands apart and turns
 * a count of seconds into localised countdown text.
 */
using Core.Localisation;
using Core.Utils;
using System;
using UnityEngine;
using IdleFishingServerObjects;

public static class BoostScriptableExtensions
{
	/// <summary>
	/// Returns 0 when the object is null or its id is not one of the six mapped boosts.
	/// </summary>
	public static long GetDuration(this BoostScriptable obj)
	{
        IdleFishingGameSettings.BoostSettings.BaseSetting setting = obj.GetPowerUpSetting();
        if (setting != null)
		{
			return setting.duration;
		}
		return 0;
	}

    public static long GetCoolDown(this BoostScriptable obj)
    {
        IdleFishingGameSettings.BoostSettings.BaseSetting setting = obj.GetPowerUpSetting();
        if (setting != null)
        {
            return setting.cooldown;
        }
        return 0;
    }

    public static long GetEarningTime(this BoostScriptable obj)
    {
        IdleFishingGameSettings.BoostSettings.BaseSetting setting = obj.GetPowerUpSetting();
        if (setting != null)
        {
            return setting.earningTime;
        }
        return 0;
    }

    public static long GetReduceTime(this BoostScriptable obj)
    {
        IdleFishingGameSettings.BoostSettings.BaseSetting setting = obj.GetPowerUpSetting();
        if (setting != null)
        {
            return setting.reduceTime;
        }
        return 0;
    }

    public static int GetOrder(this BoostScriptable obj)
    {
        IdleFishingGameSettings.BoostSettings.BaseSetting setting = obj.GetPowerUpSetting();
        if (setting != null)
        {
            return setting.order;
        }
        return 0;
    }

    public static IdleFishingGameSettings.BoostSettings.BaseSetting GetPowerUpSetting(this BoostScriptable obj)
    {
        // Settings are fetched before the null check, so the manager is reached even for a null
        // object.
        IdleFishingGameSettings g = IdleFishingGameSettingsManager.Instance.GetGameSettings();
        if(obj != null)
        { 
            switch (obj.boostId)
            {
                case BoostId.AUTOTAP:
                        return g.gameplaySettings.boostSettings.autoTap;
                    case BoostId.DOUBLE_SPEED:
                        return g.gameplaySettings.boostSettings.doubleSpeed;
                    case BoostId.DOUBLE_VALUE:
                        return g.gameplaySettings.boostSettings.doubleValue;
                    case BoostId.GRENADE:
                        return g.gameplaySettings.boostSettings.grenade;
                    case BoostId.NUKE:
                        return g.gameplaySettings.boostSettings.nuke;
                    case BoostId.TRAWLER:
                        return g.gameplaySettings.boostSettings.trawler;          
            }
        }
        return null;
    }

    public static string GetRemainingTimeAsString(int seconds)
    {
        string time = string.Empty;
        TimeSpan t = TimeSpan.FromSeconds(seconds);
        int secondsLeft = t.Seconds;
        int minutesLeft = t.Minutes;
        // Hours come from TotalHours, so whole days fold into the hour figure: 90,000 s gives 25 h
        // 0 m 0 s.
        int hoursLeft = (int)t.TotalHours;

        // The three format strings come from localised text keys, and all three are built even
        // when the chosen branch uses only one.
        string sec = string.Format(TextManager.Get("PowerUpBar.CountDown"), secondsLeft);
        string min = string.Format(TextManager.Get("PowerUpBar.CountDownm"), minutesLeft);
        string hour = string.Format(TextManager.Get("PowerUpBar.CountDownh"), hoursLeft);

        // 45 s shows seconds only, 125 s shows 2 m 5 s, and 3,725 s shows 1 h 2 m 5 s.
        if (t.TotalMinutes < 1)
        {
            time = sec;
        }
        else if (t.TotalHours < 1)
        {
            time = min + sec;
        }
        else
        {
            time = hour + min + sec;
        }

        return time;
    }
}
