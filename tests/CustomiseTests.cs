/*
 * Drives the customise button, its first-time hint and the customise screen through the test
 * scene, checking the sounds, analytics and screen changes logged to Output. The hint shows at
 * level 2 but not at the start level, goes when the button is pressed and stays gone after a
 * restart. The screen builds a row of item cells per category, equips on press, passes a cell's
 * drags to both scroll views and closes on back after a short delay. The last test builds a
 * CustomiseMonoCategoryCell by hand to check which slots show items and which show a dummy.
 */
using System.Linq;
using Core.Events;
using Core.Utils;
using EvrarioObjects;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CustomiseTests : SceneTest
{
    /// <summary>
    /// GetComponentInChildren skips inactive objects by default, so an inactive hint also counts as
    /// null here.
    /// </summary>
    private CustomiseFTUE Hint()
    {
        return Scene.Screens.GetComponentInChildren<CustomiseFTUE>();
    }

    private CustomiseScreen OpenScreen()
    {
        Scene.CustomiseButton.OnCustomisePressed();
        Frame();
        return Scene.Screens.GetComponentInChildren<CustomiseScreen>();
    }

    [Fact]
    public void CustomiseButton_ShowsTheHintOnceFromTheLevelAndOpensTheScreen()
    {
        // With level 2 saved, the hint is still absent at 0.09 s and is present by 0.14 s.
        SaveDataManager.SetInt("xp_", "level", 2);
        Scene.Wait(0.09f);
        Assert.Null(Hint());
        Scene.Wait(0.05f);

        // The hint's first holder child copies the button at its world position, sized 160 by 160,
        // with the hand placed over it.
        Transform copy = Hint().m_buttonHolder.GetChild(0);
        Assert.Equal(Scene.CustomiseButton.transform.position, copy.position);
        Assert.Equal(new Vector2(160, 160), copy.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(copy.position, Hint().m_hand.position);
        Assert.True(Scene.CustomiseButton.FTUEIsPlaying());

        Scene.CustomiseButton.OnCustomisePressed();

        // Replace drops carriage returns, so the three lines match in this order whatever the line
        // endings are.
        Assert.Contains("sound: MENU_SELECT\nanalytics: cosmetics_pressed\nscreen shown: CustomiseScreen", Output.ToString().Replace("\r", ""));
        Assert.Null(Hint());
        Assert.NotNull(Scene.Screens.GetComponentInChildren<CustomiseScreen>(true));

        Restart().Wait(0.5f);
        Assert.Null(Hint());
    }

    [Fact]
    public void CustomiseButton_ShowsNoHintBelowTheLevel()
    {
        Scene.Wait(0.5f);

        Assert.Null(Hint());
    }

    [Fact]
    public void CustomiseScreen_ShowsARowPerSettingAndClosesOnBackAfterAnEquip()
    {
        bool closed = false;
        CustomiseScreen screen = OpenScreen();
        screen.Config(() => closed = true);

        Category[] rows = screen.GetComponentsInChildren<Category>();
        Assert.Equal(new[] { "Hats", "Rods & Reels", "Boats" }, rows.Select(r => r.GetComponentInChildren<Text>().text));
        // hat_golden is in the catalogue without item data, so it gets no cell.
        Assert.Equal(new[] { 3, 3, 2 }, rows.Select(r => r.GetComponentsInChildren<InventoryItemCell>().Length));
        // Distinct keeps the order in which values are first seen, so each row starts with an
        // unlocked cell and has at least one locked one.
        Assert.All(rows, r => Assert.Equal(new[] { true, false }, r.GetComponentsInChildren<InventoryItemCell>().Select(c => c.IsUnlocked).Distinct()));
        // The width is 3 * 170 - 10 = 500, a 170 step per cell less one trailing 10. The screen's
        // grid below is 3 * 240 - 20 + 16 = 716 tall.
        Assert.Equal(new Vector2(3 * 170 - 10, 160), rows[0].GetComponentsInChildren<GridLayoutGroup>()[0].GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new Vector2(0, 3 * 240 - 20 + 16), screen.GetComponentsInChildren<GridLayoutGroup>()[0].GetComponent<RectTransform>().sizeDelta);
        Assert.True(screen.XPBarHidden);

        InventoryItemCell[] hats = rows[0].GetComponentsInChildren<InventoryItemCell>();
        hats[1].OnPressed();
        Assert.DoesNotContain("EQUIPPED", Output.ToString());
        hats[0].OnPressed();
        Assert.True(hats[0].IsEquipped);
        Assert.Contains("sound: AUDIO_XP_CUSTOMIZE_ITEM_EQUIPPED", Output.ToString());

        // Two back presses give one back sound and one change event, and the screen closes between
        // 0.25 s and 0.35 s after them.
        GeneralEvents.SendSystemBackPressed();
        GeneralEvents.SendSystemBackPressed();
        Scene.Wait(0.25f);
        Assert.False(closed);
        Scene.Wait(0.1f);

        Assert.Single(Output.ToString().Split('\n'), l => l.StartsWith("sound: AUDIO_XP_AUDIO_BACK"));
        Assert.Single(Output.ToString().Split('\n'), l => l.StartsWith("analytics: costmetics_changed location=menu"));
        Assert.True(closed);
        Assert.Null(Scene.Screens.GetComponentInChildren<CustomiseScreen>(true));
    }

    [Fact]
    public void CustomiseScreen_BackWithoutAnEquipSendsNoChange()
    {
        OpenScreen();

        GeneralEvents.SendSystemBackPressed();
        Scene.Wait(0.5f);

        Assert.Contains("sound: AUDIO_XP_AUDIO_BACK", Output.ToString());
        Assert.DoesNotContain("costmetics_changed", Output.ToString());
        Assert.Contains("screen closed", Output.ToString());
    }

    [Fact]
    public void InventoryItemCell_DragMovesTheRowAndTheScreen()
    {
        CustomiseScreen screen = OpenScreen();
        InventoryItemCell cell = screen.GetComponentInChildren<InventoryItemCell>();
        var drag = new PointerEventData { delta = new Vector2(-30, 50) };

        cell.OnBeginDrag(drag);
        cell.OnDrag(drag);
        cell.OnEndDrag(drag);
        cell.OnScroll(new PointerEventData { scrollDelta = new Vector2(-5, 5) });

        // The cell passes each drag and scroll to both scroll views. The row's view moves only on
        // x, -30 - 5 = -35, and the screen's only on y, 50 + 5 = 55.
        Assert.Equal(new Vector3(-35, 0, 0), screen.GetComponentInChildren<Category>().GetComponent<ScrollRect>().content.localPosition);
        Assert.Equal(new Vector3(0, 55, 0), screen.GetComponent<ScrollRect>().content.localPosition);
    }

    [Fact]
    public void CustomiseMonoCategoryCell_ShowsItemsFromTheFirstIndexAndGreyPastTheEnd()
    {
        // This discarded read of Scene matters only through what its getter does.
        _ = Scene;
        var model = new GameObject("Model");
        model.SetActive(false);
        InventoryItemCellBase cellModel = model.AddComponent<InventoryItemCellBase>();
        var row = new GameObject("Row");
        row.transform.position = new Vector3(100, 0, 0);
        CustomiseMonoCategoryCell table = row.AddComponent<CustomiseMonoCategoryCell>();
        GameScene.Set(table, "m_cellModel", cellModel);
        GameScene.Set(table, "m_container", row.transform);
        GameScene.Set(table, "m_dummyColor", Color.black);
        var items = Core.XP.XPManager.Instance.GetAllInventoryItemsForCustomisation(new[] { "hat" });

        // Init(1, 4, ...) fills four slots from index 1: items 1 to 3 go into three cells, and the
        // fourth slot, past the last item, shows a black dummy.
        table.Init(1, 4, items);

        // includeInactive is true because the hidden cells and dummies are inactive.
        InventoryItemCellBase[] cells = row.GetComponentsInChildren<InventoryItemCellBase>(true);
        Image[] dummies = row.GetComponentsInChildren<Image>(true);
        Assert.Equal(new[] { true, true, true, false }, cells.Select(c => c.gameObject.activeSelf));
        Assert.Equal(items.Skip(1), cells.Take(3).Select(c => c.Item));
        Assert.Equal(new[] { false, false, false, true }, dummies.Select(d => d.gameObject.activeSelf));
        Assert.Equal(Color.black, dummies[3].color);
        Assert.All(dummies, d => Assert.Equal(Vector3.zero, d.transform.localPosition));

        // From index 3 only items[3] is left, so one cell shows and three dummies do. The same
        // cell objects are reused rather than made anew.
        table.Init(3, 4, items);

        Assert.Equal(cells, row.GetComponentsInChildren<InventoryItemCellBase>(true));
        Assert.Equal(new[] { true, false, false, false }, cells.Select(c => c.gameObject.activeSelf));
        Assert.Same(items[3], cells[0].Item);
        Assert.Equal(new[] { false, true, true, true }, dummies.Select(d => d.gameObject.activeSelf));
    }
}
