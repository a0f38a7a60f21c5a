using System;
using System.Globalization;
using System.Linq;
using Core.Events;
using Core.Utils;
using Core.XP;
using UI.Popups;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: loads the scene, then turns typed lines into the input the engine would deliver, a
/// frame after each, until end of input or "quit".
/// </summary>
public static class Program
{
    private static GameScene s_scene;
    private static bool s_hintShowing;

    public static void Main()
    {
        s_scene = GameScene.Load();
        for (int i = 0; i < s_scene.Fishermen.Length; i++)
        {
            Fisherman fisherman = s_scene.Fishermen[i];
            int seat = i;
            fisherman.Upgraded += () => Console.WriteLine($"fisherman {seat}: level {fisherman.Profile.level}, {fisherman.Profile.earningsPerSecond} coins/s");
        }
        Console.WriteLine("Idle Fishing is running. Commands: wait S, tap, customise, equip N, drag DX DY, back, xp N, doublexp, fillxp, offer start|finish, network on|off, debug LABEL [VALUE], capture W H, status, quit");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            Execute(words);
        }
    }

    private static void Execute(string[] words)
    {
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                s_scene.Wait(seconds, ReportHint);
                return;
            case "status":
                XPManager xp = XPManager.Instance;
                Console.WriteLine($"coins {MonoSingleton<Kitty>.Instance.GetCash()} | XP level {xp.GetLevel()}, XP {xp.GetXP()} ({xp.GetXPRequiredToLevelUp()} to next) | level index {MonoSingleton<LevelManager>.Instance.GetLevel()}");
                return;
            case "tap":
                GameEvents.SendScreenTappedEvent();
                Console.WriteLine("pulling now: " + string.Join(", ", s_scene.Fishermen.Where(f => f.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).name == "FishPull").Select(f => f.name)));
                break;
            case "customise":
                s_scene.CustomiseButton.OnCustomisePressed();
                Frame();
                foreach (Category category in s_scene.Screens.GetComponentsInChildren<Category>())
                {
                    Console.WriteLine($"row \"{category.GetComponentInChildren<Text>().text}\": {category.GetComponentsInChildren<InventoryItemCell>().Length} items");
                }
                return;
            case "equip" when words.Length == 2 && int.TryParse(words[1], out int n):
                InventoryItemCell[] cells = ItemCells();
                if (n < 1 || n > cells.Length)
                {
                    Console.WriteLine($"no item cell {n} is showing ({cells.Length} showing)");
                    return;
                }
                cells[n - 1].OnPressed();
                Console.WriteLine($"item cell {n}: {cells[n - 1].Item.clientID} {(cells[n - 1].IsUnlocked ? "unlocked" : "locked")}, {(cells[n - 1].IsEquipped ? "equipped" : "not equipped")}");
                break;
            case "drag" when words.Length == 3 && float.TryParse(words[1], out float dx) && float.TryParse(words[2], out float dy):
                InventoryItemCell first = ItemCells().FirstOrDefault();
                if (first == null)
                {
                    Console.WriteLine("no item cell is showing");
                    return;
                }
                var drag = new PointerEventData { delta = new Vector2(dx, dy) };
                first.OnBeginDrag(drag);
                first.OnDrag(drag);
                first.OnEndDrag(drag);
                ScrollRect row = first.transform.parent.parent.GetComponent<ScrollRect>();
                ScrollRect screen = s_scene.Screens.GetComponentInChildren<CustomiseScreen>().GetComponent<ScrollRect>();
                Console.WriteLine($"row content at {row.content.localPosition}, screen content at {screen.content.localPosition}");
                break;
            case "back":
                GeneralEvents.SendSystemBackPressed();
                break;
            case "xp" when words.Length == 2 && int.TryParse(words[1], out int reward):
                s_scene.DoubleXP.Config(reward, () => Console.WriteLine("double XP given"));
                s_scene.FillXP.Config(reward, () => Console.WriteLine("XP bar filled"));
                Console.WriteLine($"double XP button {Shown(s_scene.DoubleXP.transform)}, fill XP button {Shown(s_scene.FillXP.transform)}");
                break;
            case "doublexp":
            case "fillxp":
                bool doubleXP = words[0] == "doublexp";
                if (Shown(doubleXP ? s_scene.DoubleXP.transform : s_scene.FillXP.transform) != "shown")
                {
                    Console.WriteLine($"the {(doubleXP ? "double XP" : "fill XP")} button is not showing");
                    return;
                }
                if (doubleXP)
                {
                    s_scene.DoubleXP.OnDoubleXPPressed();
                }
                else
                {
                    s_scene.FillXP.OnPressed();
                }
                break;
            case "offer" when rest == "start" || rest == "finish":
                if (rest == "start")
                {
                    GameEvents.SendLimitedOfferStartedEvent(FlyingSpecialOffer.OfferType.DOUBLE_SPEED);
                }
                else
                {
                    GameEvents.SendLimitedOfferFinishedEvent(FlyingSpecialOffer.OfferType.DOUBLE_SPEED);
                }
                Console.WriteLine("double-speed offer icon " + (s_scene.OfferIcon.gameObject.activeSelf ? "shown" : "hidden"));
                break;
            case "network" when rest == "on" || rest == "off":
                Application.internetReachability = rest == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                Console.WriteLine("network " + rest);
                break;
            case "debug" when words.Length > 1:
                EllavioDebugPage page = s_scene.DebugMenu.GetComponentInChildren<EllavioDebugPage>();
                if (!page.Press(rest) && !page.Submit(string.Join(" ", words.Skip(1).SkipLast(1)), words.Last()))
                {
                    Console.WriteLine("no such debug button or field: " + rest);
                    return;
                }
                break;
            case "capture" when words.Length == 3 && int.TryParse(words[1], out int width) && int.TryParse(words[2], out int height):
                s_scene.WorldCamera.StartCoroutine(s_scene.WorldCamera.SetupCapture(width, height));
                Frame();
                Texture2D texture = s_scene.WorldCamera.RetrieveTexture();
                Console.WriteLine($"captured {texture.width} x {texture.height}; world camera size {s_scene.WorldCamera.GetComponent<Camera>().orthographicSize}, main camera size {Camera.main.orthographicSize}");
                return;
            default:
                Console.WriteLine("unknown command: " + string.Join(" ", words));
                return;
        }
        Frame();
    }

    private static void Frame()
    {
        s_scene.Wait(GameScene.FRAME, ReportHint);
    }

    /// <summary>
    /// Says when the customise hint opens or closes.
    /// </summary>
    private static void ReportHint()
    {
        CustomiseFTUE hint = s_scene.Screens.GetComponentInChildren<CustomiseFTUE>();
        if ((hint != null) != s_hintShowing)
        {
            s_hintShowing = hint != null;
            Console.WriteLine(hint == null ? "customise hint closed" : $"customise hint shown at {Time.time:0.00} s: button copy at {hint.m_buttonHolder.GetChild(0).position} size {hint.m_buttonHolder.GetChild(0).GetComponent<RectTransform>().sizeDelta}, hand at {hint.m_hand.position}");
        }
    }

    private static InventoryItemCell[] ItemCells()
    {
        CustomiseScreen screen = s_scene.Screens.GetComponentInChildren<CustomiseScreen>();
        return screen == null ? new InventoryItemCell[0] : screen.GetComponentsInChildren<InventoryItemCell>();
    }

    private static string Shown(Transform button)
    {
        return button.GetChild(0).gameObject.activeSelf ? "shown" : "hidden";
    }
}
