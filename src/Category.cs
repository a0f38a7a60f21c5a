using System;
using System.Collections.Generic;
using Core.Utils;
using Core.XP;
using Evrario;
using EvrarioObjects;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Category controls items in a category,
/// it's main purpose is to organise item cells into rows (i.e item types)
/// </summary>
public class Category : BaseBehaviour
{
    [SerializeField] private GameObject m_itemCellGO;
    [SerializeField] private GridLayoutGroup m_grid;
    [SerializeField] private Text m_title;
    [SerializeField] private ScrollRect m_scrollview;

    private List<InventoryItemCell> m_cells;
    private List<InventoryItem> m_items;

    private ScrollRect m_parentScroll;

    /// <summary>
    /// PUBLIC MEMBER FUNCTIONS
    /// </summary>
    /// <param name="items"></param>
    public void Config(List<InventoryItem> items, string title, ScrollRect scroll)
    {
        m_items = items;
        // Sorts the caller's list in place, so the caller sees the new order too.
        m_items.Sort(SortItems);
        m_parentScroll = scroll;
        m_title.text = title;
        if (m_cells == null)
        {
            m_cells = new List<InventoryItemCell>();
        }
        float width = 0;
        for (int i = 0; i < items.Count; i++)
        {
            // Items without theme information get no cell and add nothing to the row width.
            InventoryItemAccessor info = InventoryItemThemeManager.Instance.GetItemInformation(items[i]);

            if (!info)
            {
                // Probably protected content, who cares.
                continue;
            }


            GameSettings settings = GameSettingsManager.Instance.GetGameSettings();
            GameSettings.XPSystemSettings xpData = settings.xpSystemSettings;

            var watchVideoToEquip = xpData.watchVideoToEquip;

            // Cells are only added here and never cleared, so calling Config twice on one category
            // appends a second set of cells.
            GameObject itemCellGO = Instantiate(m_itemCellGO, m_grid.transform);

            var cell = itemCellGO.GetComponent<InventoryItemCell>();

            cell.Config(items[i], m_parentScroll, m_scrollview,watchVideoToEquip);

            // Each cell adds its width plus one gap; the trailing gap is removed after the loop.
            width += m_grid.cellSize.x + m_grid.spacing.x;
            m_cells.Add(cell);
        }

        // With cells of 100 and spacing 10, three cells give 330 - 10 = 320. With no cells the
        // width comes out as minus one spacing.
        width -= m_grid.spacing.x;

        // Only the grid's size is set here, so the horizontal scroll range follows the cell count.
        ResizeRectTransform(width,m_grid.cellSize.y);
        ResetScrollView();

    }

    /// <summary>
    /// ResizeRectTransform
    /// Resize the rect transform so the scrollview doesnt call out of bounds
    /// </summary>
    private void ResizeRectTransform(float x, float y)
    {
        RectTransform trans = m_grid.GetComponent<RectTransform>();
        trans.sizeDelta = new Vector2(x,y);
    }

    /// <summary>
    /// Refresh
    /// Refreshes all cells being shown in this category (the whole row is being refreshed NOT a specific cell)
    /// </summary>
    public void Refresh()
    {
        for (int i = 0; i < m_cells.Count; i++)
        {
            m_cells[i].Refresh();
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
        m_scrollview.horizontalNormalizedPosition = 0;
    }


    /// <summary>
    /// Compares p2 to p1, so unlocked items (true) sort before locked ones. List.Sort is not
    /// stable, so order within each group is not kept.
    /// </summary>
    static int SortItems(InventoryItem p1, InventoryItem p2)
    {
       return XPManager.Instance.HasUnlockedThisItem(p2).CompareTo(XPManager.Instance.HasUnlockedThisItem(p1));
    }

}
