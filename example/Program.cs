using System;
using System.Linq;
using System.Reflection;
using NorbeRio.Gateway.Game.Data;
using ThinksquirrelSoftware.Utilities;
using UnityEngine;

/// <summary>
/// The start: opens a dialog as the game does, taps its buttons as NGUI taps them and prints what a
/// player sees.
/// </summary>
public class Program
{
    const string USAGE = "usage: coins|nitro|gift ID|shake [BUTTON|back|depth=N]...; BUTTON: a button of the view, as btnClose";

    public static int Main(string[] args)
    {
        using Scene scene = new Scene();
        MonoBehaviour view;
        // Stays null for the gift dialog, which gets no controller. There a depth=N argument falls
        // through to the field lookup and ends as an unknown action.
        Action<int> setDepth = null;
        // Counts the arguments used to choose the dialog: one for coins or nitro, two for gift and
        // its id.
        int skip = 1;
        switch (args.FirstOrDefault())
        {
            case "coins":
                DialogCoinsStoreView coins = scene.Open<DialogCoinsStoreView, DialogCoinsStoreController>();
                coins.InitDialog(scene.commonController);
                setDepth = scene.dialog.GetComponent<DialogCoinsStoreController>().SetDepth;
                view = coins;
                break;
            case "nitro":
                DialogNitroStoreView nitro = scene.Open<DialogNitroStoreView, DialogNitroStoreController>();
                nitro.InitDialog(scene.commonController);
                setDepth = scene.dialog.GetComponent<DialogNitroStoreController>().SetDepth;
                view = nitro;
                break;
            // The id must parse and be a catalogue key: gift 7 opens, while gift 99 or a bare gift
            // falls to default and exits with 2.
            case "gift" when args.Length > 1 && int.TryParse(args[1], out int id) && ShopInfoData.datas.ContainsKey(id):
                // MonoBehaviour as the controller type makes Scene.Open add no controller.
                BigGiftDialogView gift = scene.Open<BigGiftDialogView, MonoBehaviour>();
                gift.InitDialog(id, button => UnityEngine.Object.Destroy(scene.dialog), scene.panelRoot);
                view = gift;
                skip = 2;
                break;
            case "shake":
                GameObject test = new GameObject("Test");
                test.AddComponent<Test>();
                test.SendMessage("Shake");
                Console.WriteLine("camera shakes: " + CameraShake.shakeCount);
                return 0;
            default:
                Console.Error.WriteLine(USAGE);
                return 2;
        }
        EngineHost.Play(1);
        Print(scene, view);
        foreach (string action in args.Skip(skip))
        {
            FieldInfo field = view.GetType().GetField(action);
            if (action == "back")
                EngineHost.PressKey(KeyCode.Escape);
            else if (action.StartsWith("depth=") && setDepth != null && int.TryParse(action.Substring(6), out int depth))
                setDepth(depth);
            else if (field != null && (field.FieldType == typeof(LabelButtonWidget) || field.FieldType == typeof(ImageButtonWidget)))
                ((Component)field.GetValue(view)).gameObject.SendMessage("OnClick");
            else
            {
                Console.Error.WriteLine("unknown action " + action + "; " + USAGE);
                return 2;
            }
            EngineHost.Play(1);
            Console.WriteLine("> " + action);
            Print(scene, view);
        }
        return 0;
    }

    static void Print(Scene scene, MonoBehaviour view)
    {
        if (scene.dialog)
        {
            Console.WriteLine("dialog open, depth " + scene.dialog.GetComponent<UIPanel>().depth);
            foreach (Transform child in scene.dialog.transform)
            {
                UILabel label = child.GetComponent<UILabel>();
                UISprite sprite = child.GetComponent<UISprite>();
                // A child prints when it has a label with text or a sprite, and a label is
                // preferred over a sprite.
                if ((label && label.text != null) || sprite)
                    Console.WriteLine("  " + child.gameObject.name + ": " + (label ? label.text : sprite.spriteName));
            }
        }
        else
            Console.WriteLine("dialog closed");
        if (view is BigGiftDialogView gift && gift.CurrentGiftInfo != null)
        {
            ShopInfo info = gift.CurrentGiftInfo;
            // The price prints raw, in hundredths: 299 for gift 7.
            Console.WriteLine("  gift: id " + info.Id + ", " + info.ShopType + ", " + info.BuyInfo + ", amount " + info.GoodAmountOrId + ", price " + info.PharseCurrency + ", parent panel " + gift.GetParentPanel().name);
        }
        Console.WriteLine("coins " + GameSettings.CountCoin + ", nitro " + GameSettings.CountN2O);
        foreach (Transform toast in scene.panelRoot.transform)
            Console.WriteLine("toast: " + toast.GetComponent<UILabel>().text);
        Console.WriteLine("level view " + (scene.levelView.activeSelf ? "active" : "inactive"));
    }
}
