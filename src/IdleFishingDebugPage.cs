/*
 * Debug page entries for the game: buttons that grant cash, max out upgrades 0 to 31 and fake 12
 * or 24 hours away, plus a field that jumps to a level. Each entry writes save data or calls a
 * manager directly.
 */
using UI.Popups;
using UnityEngine;

public class IdleFishingDebugPage : EllavioDebugPage
{
    protected override void AddFunctionButtonsToList()
    {
        m_debugButtons.Add(new EllavioDebugMenu.DebugButtonConfig("Lots Of Money", GiveMoney, Color.green, Color.black));
        m_debugButtons.Add(new EllavioDebugMenu.DebugButtonConfig("Unlock All Upgrades", UnlockAll, Color.green, Color.black));
        m_debugButtons.Add(new EllavioDebugMenu.DebugButtonConfig("24h earnings", Give24hOfflineRevenues, Color.yellow, Color.black));
        m_debugButtons.Add(new EllavioDebugMenu.DebugButtonConfig("12h earnings", Give12hOfflineRevenues, Color.yellow, Color.black));
    }

    protected override void AddInputFieldsToList()
    {
        m_inputFields.Add(new EllavioDebugMenu.DebugInputFieldConfig("Go To Level", UnityEngine.UI.InputField.ContentType.IntegerNumber, GoToLevel));
    }

    private void UnlockAll()
    {
        for (int i = 0; i < 32; i++)
        {
            UpgradeData data = Core.Utils.MonoSingleton<UpgradesManager>.Instance.GetUpgradeData((UpgradeId)i);
            // Max level is the last index of the server's level list when that list has two or
            // more entries, so 6 entries give 5; otherwise it is 100. The purchase event then lets
            // listeners such as Fisherman re-read their values.
            int maxLevel = data.serverData.upgradeLevels != null && data.serverData.upgradeLevels.Length > 1 ? data.serverData.upgradeLevels.Length - 1 : 100;
            Core.Utils.SaveDataManager.SetInt("upgrade_level_", data.scriptableData.upgradeId.ToString(), maxLevel);
            GameEvents.SendUpgradePurchasedEvent(data.scriptableData.upgradeId);
        }
    }

    private void GiveMoney()
    {
        Core.Utils.MonoSingleton<Kitty>.Instance.AddToCash(Core.BigInteger.Multiply(9999999999999999999UL, 999999999999), 0f);
    }

    private void GoToLevel(string value)
    {
        int val = 0;
        int.TryParse(value, out val);

        // The field takes a 1-based level. Text that fails to parse leaves 0, so -1 is passed.
        Core.Utils.MonoSingleton<LevelManager>.Instance.SetLevel(val - 1);
    }

    private void Give12hOfflineRevenues()
    {
        // 12 × 3600 × 1000 = 43,200,000 ms is stored in the time bank before PopupWhileAway.Check
        // runs; the 24-hour button stores 86,400,000.
        Core.Utils.SaveDataManager.SetLong("time_bank", 12 * 3600 * 1000);
        PopupWhileAway.Check();
    }

    private void Give24hOfflineRevenues()
    {
        Core.Utils.SaveDataManager.SetLong("time_bank", 24 * 3600 * 1000);
        PopupWhileAway.Check();
    }
}
