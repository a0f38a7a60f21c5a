using EvrarioObjects;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// InventoryItemCell
/// A sub-class of the base that is added to each item cell of a category and required to pass scroll calls
/// </summary>
public class InventoryItemCell : InventoryItemCellBase, IDragHandler, IBeginDragHandler, IEndDragHandler, IScrollHandler
{

    private ScrollRect m_parentScroll;
    private ScrollRect m_grandparentScroll;


    /// <summary>
    /// Scroll references are kept so drag and scroll events on the cell reach both scroll views,
    /// not just the cell.
    /// </summary>
    public void Config(InventoryItem item, ScrollRect grandparent, ScrollRect parent, bool watchVideoToEquip = false)
    {
        m_parentScroll = parent;
        m_grandparentScroll = grandparent;
        base.Config(item, watchVideoToEquip);
    }
    
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Each event goes to the row's scroll first, then the screen's scroll, so either one moves
        // depending on the drag direction.
        m_parentScroll.OnBeginDrag(eventData);
        m_grandparentScroll.OnBeginDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        m_parentScroll.OnDrag(eventData);
        m_grandparentScroll.OnDrag(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        m_parentScroll.OnEndDrag(eventData);
        m_grandparentScroll.OnEndDrag(eventData);
    }
    public void OnScroll(PointerEventData data)
    {
        m_parentScroll.OnScroll(data);
        m_grandparentScroll.OnScroll(data);

    }
}
