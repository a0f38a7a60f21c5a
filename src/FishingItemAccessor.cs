/// <summary>
/// The item data of this game's customisable items, loaded from Resources/Items.json.
/// </summary>
public class FishingItemAccessor : InventoryItemAccessor { }
