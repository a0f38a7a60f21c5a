using System;
using System.Collections.Generic;
using Core.Analytics;
using Core.Audio;
using Core.Events;
using Core.Localisation;
using Core.Utils;
using Core.XP;
using Evrario;
using EvrarioObjects;
using UI;
using UnityEngine;
using UnityEngine.UI;

public class CustomiseScreen : XPBarScreen
{
    
    private const string ANIM_CUSTOMISESCREENENTRY = "CustomiseScreenEntry";
    private const string ANIM_CUSTOMISESCREENEXIT = "CustomiseScreenExit";
    private const string AUDIO_BACK = "AUDIO_XP_AUDIO_BACK";
    private const string AUDIO_ITEM_EQUIPPED = "AUDIO_XP_CUSTOMIZE_ITEM_EQUIPPED";
    
    [SerializeField] private GameObject m_catagoryGO;
    [SerializeField] private GridLayoutGroup m_horzontalScrollTransform;
    [SerializeField] private ScrollRect m_scrollview;
    [SerializeField] private float m_scrollviewOffset;

    private List<Category> m_catagoryCells;

    private Action m_closeCallback;

    private bool m_hasUserChangedItems = false;

    private bool m_handledBackPressed = false;
    // Start is called before the first frame update
    /// <summary>
    /// Start
    /// Triggers the shop build
    /// </summary>
    protected override void Start()
    {
        base.Start();
        // The XP bar is hidden as soon as this screen starts.
        HideXPBar(true);
        // These subscriptions are removed in OnDestroy; they must stay paired or handlers pile up
        // on static events.
        UIEvents.ItemEquipped += ItemEquipped;
        GeneralEvents.SystemBackPressed += OnBackButtonPressed;

        m_catagoryCells = new List<Category>();
        
        GameSettings settings = GameSettingsManager.Instance.GetGameSettings();
        GameSettings.XPSystemSettings xpData = settings.xpSystemSettings;
        
        float height = 0;

        if (xpData.customiseSettings != null)
        {
            // Loop through the customisable catagaries from setup!

            for (int i = 0; i < xpData.customiseSettings.Length; i++)
            {
                //Fetch pieces that can be unlocked in this level range for cosmetics
                List<InventoryItem> items =
                    XPManager.Instance.GetAllInventoryItemsForCustomisation(
                        xpData.customiseSettings[i].customiseCategories);
                // Localize the title.
                string title = TextManager.Get(xpData.customiseSettings[i].customiseCategoriesLocalisationName);
                // Each category adds one row, with the row height and vertical spacing added for
                // each.
                SpawnCatagory(items, title);
                height += m_horzontalScrollTransform.cellSize.y + m_horzontalScrollTransform.spacing.y;
            }

            // The trailing spacing is removed, e.g. 3 rows of 200 with spacing 20 give 660 - 20 =
            // 640. With an empty array the height comes out as minus one spacing.
            height -= m_horzontalScrollTransform.spacing.y;
        }

        // Only the content height changes here; the x value of 0 sets the width delta, so the
        // width comes from the anchors.
        ResizeRectTransform(0,height);
        ResetScrollView();
        
        // Opening this screen marks the hint as seen even if it was never shown.
        SaveDataManager.SetBool("has_seen_ftue",true);
    }

    /// <summary>
    /// ITEM EQUIPPED DELEGATE
    /// Refreshes the categoary list and notify events and audio
    /// </summary>
    /// <param name="itemInfo"></param>
    void ItemEquipped(InventoryItemAccessor itemInfo)
    {
        // Sets the flag so one change analytics event is sent when the screen closes.
        m_hasUserChangedItems = true;
        RefreshCategoryList();
        AudioManager.Instance.PlayOneShot(AUDIO_ITEM_EQUIPPED);
    }

    public void Config(Action closeCalback ) {

        m_closeCallback = closeCalback; 

    }


    protected override void OnDestroy()
    {
        base.OnDestroy();
        UIEvents.ItemEquipped -= ItemEquipped;
        GeneralEvents.SystemBackPressed -= OnBackButtonPressed;
    }

    private void SpawnCatagory(List<InventoryItem> items, string title)
    {
        //Spawns a cell in a gameobject
        GameObject catagoryGO = Instantiate(m_catagoryGO, m_horzontalScrollTransform.transform);

        Category catagoryScript = catagoryGO.GetComponent<Category>();

        catagoryScript.Config(items,title,m_scrollview);

        m_catagoryCells.Add(catagoryScript);
    }
    

    /// <summary>
    /// ResizeRectTransform
    /// Resize the rect transform so the scrollview doesnt call out of bounds
    /// </summary>
    private void ResizeRectTransform(float x, float y)
    {
        //The smallsize16px height was missing so i put it here until i can find the real issue
        
        RectTransform trans = m_horzontalScrollTransform.GetComponent<RectTransform>();
        // The extra offset is added to the computed height of the rows.
        trans.sizeDelta = new Vector2(x,y + m_scrollviewOffset);
    }

    private void RefreshCategoryList()
    {
        for (int i = 0; i < m_catagoryCells.Count; i++)
        {
            m_catagoryCells[i].Refresh();
        }
    }
    
    /// <summary>
    /// ResetScrollView
    /// ensures the scroll view is always back at its start
    /// 
    /// Points to consider: may not always need to be back at its start position
    /// when refreshing items etc
    ///
    /// </summary>
    private void ResetScrollView()
    {
        // A normalized vertical position of 1 is the top of the scroll view.
        m_scrollview.verticalNormalizedPosition = 1;
    }


    public void OnBackButtonPressed()
    {

        // Ignores repeated back presses so the exit animation and the pop run only once.
        if (!m_handledBackPressed)
        {

            m_handledBackPressed = true;

            AudioManager.Instance.PlayOneShot(AUDIO_BACK);

            if (m_hasUserChangedItems)
            {
                Dispatcher.SendEvent("costmetics_changed", Params.LOCATION, ParamValues.MENU);

            }

            m_uiAnimator.PlayAnimation(ANIM_CUSTOMISESCREENEXIT, OnExitAnimFinished);
        
        }

    }
    
    private void OnExitAnimFinished()
    {
        // The screen is popped before the callback, so the callback runs with this screen gone.
        ScreenManager.Instance.PopScreen();
        if (m_closeCallback != null)
        {

            m_closeCallback();
        }

    }
}
