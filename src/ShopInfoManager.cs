using System.Collections.Generic;
using System.Linq;
using NorbeRio.Gateway.Game.Data;

public class ShopInfoManager
{
    public enum ShopType
    {
        SHOP_COIN,
        SHOP_N2O
    }

    /// <summary>
    /// The catalogue's entries of that type, in id order.
    /// </summary>
    public static IList<ShopInfo> GetShopInfoByShopType(string type)
    {
        return ShopInfoData.datas.Values.Where(info => info.ShopType == type).OrderBy(info => info.Id).ToList();
    }
}
