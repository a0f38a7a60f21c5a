// Small working replacement for the studio's XP and customisation framework (Core.XP, Evrario,
// EvrarioObjects): settings from Resources/GameSettings.json, XP and equipped items in saved data,
// item data from Resources/Items.json.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using Core.XP;
using Evrario;
using EvrarioObjects;
using UI;
using UnityEngine;

namespace EvrarioObjects
{
    public class GameSettings
    {
        public XPSystemSettings xpSystemSettings;

        public class XPSystemSettings
        {
            /// <summary>
            /// The XP that each level takes to complete, from level 1; the last entry serves every
            /// level past the table.
            /// </summary>
            public int[] levelXP;
            public InventoryItem[] items;
            public CustomiseSetting[] customiseSettings;
            public bool watchVideoToEquip;
            public int forceFTUEAfterXLevels;
            public int xpDoubleButtonShowPercentage;
            public int videoForLevelUpXPRange;
        }

        public class CustomiseSetting
        {
            public string[] customiseCategories;
            public string customiseCategoriesLocalisationName;
        }
    }

    /// <summary>
    /// A catalogue entry: an item of a category, unlocked from an XP level.
    /// </summary>
    public class InventoryItem
    {
        public string clientID;
        public string category;
        public int xpLevel;
    }

    /// <summary>
    /// A cell showing one item; a press on an unlocked item equips it in its category.
    /// </summary>
    public class InventoryItemCellBase : BaseBehaviour
    {
        private const string EQUIPPED_PREFIX = "equipped_";

        protected InventoryItemAccessor m_info;

        public InventoryItem Item { get; private set; }
        public bool IsUnlocked { get; private set; }
        public bool IsEquipped { get; private set; }

        public void Config(InventoryItem item, bool watchVideoToEquip)
        {
            Item = item;
            m_info = InventoryItemThemeManager.Instance.GetItemInformation(item);
            Refresh();
        }

        public void Refresh()
        {
            IsUnlocked = XPManager.Instance.HasUnlockedThisItem(Item);
            IsEquipped = SaveDataManager.GetString(EQUIPPED_PREFIX + Item.category, "") == Item.clientID;
        }

        public void OnPressed()
        {
            if (IsUnlocked && m_info != null)
            {
                SaveDataManager.SetString(EQUIPPED_PREFIX + Item.category, Item.clientID);
                UIEvents.SendItemEquipped(m_info);
            }
        }
    }
}

namespace Evrario
{
    public class GameSettingsManager : MonoSingleton<GameSettingsManager>
    {
        private GameSettings m_settings;

        public GameSettings GetGameSettings()
        {
            return m_settings = m_settings ?? JsonUtility.FromJson<GameSettings>(Resources.Load<TextAsset>("GameSettings").text);
        }
    }

    public class InventoryItemThemeManager : MonoSingleton<InventoryItemThemeManager>
    {
        private InventoryItemAccessor[] m_items;

        /// <summary>
        /// The item's data, or null for a catalogue item that has none.
        /// </summary>
        public InventoryItemAccessor GetItemInformation(InventoryItem item)
        {
            m_items = m_items ?? Resources.LoadAll<InventoryItemAccessor>("Items");
            return m_items.FirstOrDefault(info => info.clientID == item.clientID);
        }
    }

    /// <summary>
    /// A screen shown under the XP bar, which it may hide while it is open.
    /// </summary>
    public class XPBarScreen : BaseBehaviour
    {
        protected UIAnimator m_uiAnimator;

        public bool XPBarHidden { get; private set; }

        protected override void Awake()
        {
            m_uiAnimator = GetComponent<UIAnimator>();
        }

        public void HideXPBar(bool hide)
        {
            XPBarHidden = hide;
        }
    }
}

namespace Core.XP
{
    /// <summary>
    /// XP level (from 1) and the XP into it, kept in saved data; levels from the XP settings.
    /// </summary>
    public class XPManager : MonoSingleton<XPManager>
    {
        private const string SAVE_PREFIX = "xp_";

        private static GameSettings.XPSystemSettings Settings
        {
            get { return GameSettingsManager.Instance.GetGameSettings().xpSystemSettings; }
        }

        public int GetLevel() { return SaveDataManager.GetInt(SAVE_PREFIX, "level", 1); }

        public int GetXP() { return SaveDataManager.GetInt(SAVE_PREFIX, "xp", 0); }

        private static int XPToComplete(int level)
        {
            return Settings.levelXP[Math.Min(level, Settings.levelXP.Length) - 1];
        }

        public int GetXPRequiredToLevelUp() { return XPToComplete(GetLevel()) - GetXP(); }

        public bool WillLevelUp(int xp) { return xp >= GetXPRequiredToLevelUp(); }

        public void GiveXP(int xp)
        {
            int level = GetLevel();
            int total = GetXP() + xp;
            while (total >= XPToComplete(level))
            {
                total -= XPToComplete(level);
                level++;
            }
            SaveDataManager.SetInt(SAVE_PREFIX, "level", level);
            SaveDataManager.SetInt(SAVE_PREFIX, "xp", total);
        }

        public bool HasUnlockedThisItem(InventoryItem item) { return item.xpLevel <= GetLevel(); }

        public List<InventoryItem> GetAllInventoryItemsForCustomisation(string[] categories)
        {
            return Settings.items.Where(item => categories.Contains(item.category)).ToList();
        }
    }
}
