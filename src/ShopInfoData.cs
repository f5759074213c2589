/*
 * Holds the shop catalogue as a static dictionary built once from seven entries keyed by Id;
 * ToDictionary throws on a duplicate id.
 */
using System.Collections.Generic;
using System.Linq;

namespace NorbeRio.Gateway.Game.Data
{
    /// <summary>
    /// The shop catalogue, indexed by shop info id.
    /// </summary>
    public class ShopInfoData
    {
        /// <summary>
        /// Holds three coin packs, three nitro packs and one SHOP_GIFT entry, a type that the
        /// ShopInfoManager.ShopType enum has no member for. Prices are in hundredths, so 199 is
        /// shown as $ 1.99.
        /// </summary>
        public static Dictionary<int, ShopInfo> datas = new[]
        {
            new ShopInfo { Id = 1, ShopType = "SHOP_COIN", BuyInfo = "coins_1", GoodAmountOrId = 2000, PharseCurrency = 199 },
            new ShopInfo { Id = 2, ShopType = "SHOP_COIN", BuyInfo = "coins_2", GoodAmountOrId = 6000, PharseCurrency = 499 },
            new ShopInfo { Id = 3, ShopType = "SHOP_COIN", BuyInfo = "coins_3", GoodAmountOrId = 15000, PharseCurrency = 999 },
            new ShopInfo { Id = 4, ShopType = "SHOP_N2O", BuyInfo = "nitro_1", GoodAmountOrId = 5, PharseCurrency = 99 },
            new ShopInfo { Id = 5, ShopType = "SHOP_N2O", BuyInfo = "nitro_2", GoodAmountOrId = 15, PharseCurrency = 249 },
            new ShopInfo { Id = 6, ShopType = "SHOP_N2O", BuyInfo = "nitro_3", GoodAmountOrId = 40, PharseCurrency = 499 },
            new ShopInfo { Id = 7, ShopType = "SHOP_GIFT", BuyInfo = "big_gift", GoodAmountOrId = 20000, PharseCurrency = 299 },
        }.ToDictionary(info => info.Id);
    }
}
