/// <summary>
/// One entry of the shop catalogue, ShopInfoData.
/// </summary>
public class ShopInfo
{
    public int Id { get; set; }

    // A ShopInfoManager.ShopType name
    public string ShopType { get; set; }

    // What the billing is asked to sell
    public string BuyInfo { get; set; }

    // How many coins or nitro the pack holds
    public int GoodAmountOrId { get; set; }

    // The price in hundredths
    public int PharseCurrency { get; set; }
}
