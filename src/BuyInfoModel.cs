using System;
using System.Linq;
using NorbeRio.Gateway.Game.Data;
using PhoneSdk;

public class BuyInfoModel
{
    /// <summary>
    /// Asks the billing to sell the pack; once paid, grants it and calls onSuccess with what was
    /// granted. Unpaid, it grants nothing.
    /// </summary>
    public static void Buy(string buyInfo, Action onStart, Action<string> onSuccess, Action<string> onFail, bool isRestore)
    {
        if (!Billing.Purchase(buyInfo))
        {
            if (onFail != null)
                onFail(buyInfo);
            return;
        }

        ShopInfo info = ShopInfoData.datas.Values.First(shopInfo => shopInfo.BuyInfo == buyInfo);
        if (info.ShopType == ShopInfoManager.ShopType.SHOP_N2O.ToString())
        {
            GameSettings.AddCountN2O(info.GoodAmountOrId);
            onSuccess("get " + info.GoodAmountOrId + " nitro");
        }
        else
        {
            GameSettings.AddCountCoin(info.GoodAmountOrId);
            onSuccess("get " + info.GoodAmountOrId + " coins");
        }
    }
}
