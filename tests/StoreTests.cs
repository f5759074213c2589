using System;
using System.Text.RegularExpressions;
using PhoneSdk;
using ThinksquirrelSoftware.Utilities;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests : IDisposable
{
    private readonly Scene scene = new Scene();

    public StoreTests()
    {
        PlayerPrefs.DeleteAll();
    }

    public void Dispose()
    {
        scene.Dispose();
        Billing.SetPaidForTest(false);
        Time.timeScale = 1;
    }

    private DialogCoinsStoreView OpenCoins()
    {
        DialogCoinsStoreView view = scene.Open<DialogCoinsStoreView, DialogCoinsStoreController>();
        view.InitDialog(scene.commonController);
        EngineHost.Play(1);
        return view;
    }

    private static void Tap(Component button)
    {
        button.gameObject.SendMessage("OnClick");
        EngineHost.Play(1);
    }

    private string Toasts()
    {
        string toasts = "";
        foreach (Transform toast in scene.panelRoot.transform)
            toasts += toast.GetComponent<UILabel>().text + ";";
        return toasts;
    }

    private static int Highlighted(DialogCoinsStoreView view)
    {
        return Array.FindIndex(view.freeSprites, sprite => sprite.spriteName == "BgShopCurrentReward");
    }

    [Fact]
    public void CoinStoreOpensWithPacksAndANewDay()
    {
        DialogCoinsStoreView view = OpenCoins();

        // The counts are the GoodAmountOrId values of catalogue entries 1 to 3, in id order.
        Assert.Equal(new[] { "x 2000", "x 6000", "x 15000" }, new[] { view.labelCountCoin1.text, view.labelCountCoin2.text, view.labelCountCoin3.text });
        // The prices are PharseCurrency in hundredths: 199, 499 and 999.
        Assert.Equal(new[] { "$ 1.99", "$ 4.99", "$ 9.99" }, new[] { view.btnBuyCoins1.label.text, view.btnBuyCoins2.label.text, view.btnBuyCoins3.label.text });
        Assert.Equal(0, Highlighted(view));
        Assert.Equal(DateTime.Now.Date.ToString(), DialogCoinsStoreView.savedDate);
        Assert.Equal(0, DialogCoinsStoreView.savedCount);
    }

    [Fact]
    public void FreeCoinsForThreeVideosADay()
    {
        DialogCoinsStoreView view = OpenCoins();

        Tap(view.btnBuyFree);
        // Each watched video pays more: 300, then 500, then 1000. The balance goes 300, 800, 1800,
        // and the highlight moves to 1, to 2 and back to 0.
        Assert.Equal((300, 1, "get 300 coins;"), (GameSettings.CountCoin, Highlighted(view), Toasts()));
        Tap(view.btnBuyFree);
        Assert.Equal((800, 2), (GameSettings.CountCoin, Highlighted(view)));
        Tap(view.btnBuyFree);
        // The first toast is gone: three seconds have played since it was shown, more than its
        // two.
        Assert.Equal((1800, 0, "get 500 coins;get 1000 coins;"), (GameSettings.CountCoin, Highlighted(view), Toasts()));

        // A fourth video on the same day pays nothing; the count stays at 3, and the label shows a
        // time as hh:mm:ss.
        Tap(view.btnBuyFree);
        Assert.Equal((1800, 3), (GameSettings.CountCoin, DialogCoinsStoreView.savedCount));
        Assert.Matches(new Regex(@"^\d\d:\d\d:\d\d$"), view.labelGetCoins.text);

        // The day rolls over while the dialog is open.
        DialogCoinsStoreView.savedDate = "";
        // After a frame, the next tap pays the first reward again: 1800 + 300 = 2100.
        EngineHost.Play(1);
        Tap(view.btnBuyFree);
        Assert.Equal(2100, GameSettings.CountCoin);
    }

    [Fact]
    public void FreeCoinsOnlyForAWatchedVideoAndAgainOnAnotherDay()
    {
        DialogCoinsStoreView.savedDate = DateTime.Now.Date.AddDays(-1).ToString();
        DialogCoinsStoreView.savedCount = 2;
        DialogCoinsStoreView view = OpenCoins();
        Assert.Equal(0, Highlighted(view));

        // A reply other than true grants nothing. The tap then goes through the Ads stub, which
        // always answers true.
        scene.dialog.GetComponent<DialogCoinsStoreController>().OnVideoClosed("false");
        Assert.Equal(0, GameSettings.CountCoin);
        Tap(view.btnBuyFree);
        Assert.Equal(300, GameSettings.CountCoin);
    }

    [Fact]
    public void CoinPackIsGrantedOnlyWhenPaid()
    {
        // Billing is unpaid by default, so the pack grants nothing, yet the dialog still closes
        // and the level view comes back.
        Tap(OpenCoins().btnBuyCoins2);

        Assert.Equal(0, GameSettings.CountCoin);
        Assert.False(scene.dialog);
        Assert.True(scene.levelView.activeSelf);

        Billing.SetPaidForTest(true);
        Tap(OpenCoins().btnBuyCoins2);

        Assert.Equal(6000, GameSettings.CountCoin);
        Assert.Equal("get 6000 coins;", Toasts());
    }

    [Fact]
    public void CoinStoreClosesAfterTheFadeOrAtOnceOnASlowClock()
    {
        DialogCoinsStoreView view = OpenCoins();

        view.btnClose.gameObject.SendMessage("OnClick");
        // A tenth of a second in, the dialog still exists but the level view is already active;
        // 0.2 s more removes the dialog.
        EngineHost.Play(0.1f);
        Assert.True(scene.dialog);
        Assert.True(scene.levelView.activeSelf);
        EngineHost.Play(0.2f);
        Assert.False(scene.dialog);

        OpenCoins();
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Play(1);
        Assert.False(scene.dialog);
        Assert.True(scene.levelView.activeSelf);

        // With the clock at half speed, the close is expected within the tap itself, before any
        // frame plays.
        Time.timeScale = 0.5f;
        OpenCoins().btnClose.gameObject.SendMessage("OnClick");
        Assert.False(scene.dialog);
    }

    [Fact]
    public void NitroStore()
    {
        DialogNitroStoreView view = scene.Open<DialogNitroStoreView, DialogNitroStoreController>();
        view.InitDialog(scene.commonController);
        scene.dialog.GetComponent<DialogNitroStoreController>().SetDepth(7);
        EngineHost.Play(1);

        Assert.Equal(new[] { "x 5", "x 15", "x 40" }, new[] { view.labelCountNitro1.text, view.labelCountNitro2.text, view.labelCountNitro3.text });
        Assert.Equal(new[] { "$ 0.99", "$ 2.49", "$ 4.99" }, new[] { view.btnBuyNitro1.label.text, view.btnBuyNitro2.label.text, view.btnBuyNitro3.label.text });
        Assert.Equal(7, scene.dialog.GetComponent<UIPanel>().depth);

        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Play(1);
        Assert.False(scene.dialog);
        Assert.True(scene.levelView.activeSelf);

        Billing.SetPaidForTest(true);
        // At timeScale 0, scaled time stops, so no delayed timer fires. The purchase must still
        // close the dialog and grant 40 nitro without touching the coins.
        Time.timeScale = 0;
        view = scene.Open<DialogNitroStoreView, DialogNitroStoreController>();
        view.InitDialog(scene.commonController);
        EngineHost.Play(1);
        Tap(view.btnBuyNitro3);
        Assert.False(scene.dialog);
        Assert.Equal((40, 0, "get 40 nitro;"), (GameSettings.CountN2O, GameSettings.CountCoin, Toasts()));
    }

    [Fact]
    public void BigGiftDialog()
    {
        BigGiftDialogView view = scene.Open<BigGiftDialogView, MonoBehaviour>();
        GameObject cancelled = null;
        // No controller is added, and the cancel callback only records the button it receives.
        view.InitDialog(7, button => cancelled = button, scene.panelRoot);
        EngineHost.Play(1);

        Assert.Equal((7, "SHOP_GIFT", 20000), (view.CurrentGiftInfo.Id, view.CurrentGiftInfo.ShopType, view.CurrentGiftInfo.GoodAmountOrId));
        Assert.Equal("GET IT", view.btnConfirm.label.text);
        Assert.Same(scene.panelRoot, view.GetParentPanel());
        Tap(view.btnCancel);
        Assert.Same(view.btnCancel.gameObject, cancelled);
    }

    [Fact]
    public void TestShakesTheCamera()
    {
        GameObject test = new GameObject("Test");
        test.AddComponent<Test>();
        int before = CameraShake.shakeCount;

        test.SendMessage("Shake");

        Assert.Equal(before + 1, CameraShake.shakeCount);
        // Scene.Dispose does not know this object, so it is destroyed here, which also takes it
        // out of EngineHost.objects.
        UnityEngine.Object.Destroy(test);
    }
}
