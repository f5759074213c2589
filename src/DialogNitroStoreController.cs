/*
 * Drives the nitro store dialog the way the coin store controller does, minus the free reward:
 * Awake binds the view's three buy delegates and its close delegate and disables the level view.
 * Each buy button re-enables the level view, buys one fixed entry of the nitro shop list and
 * closes at once, without waiting for the purchase result. Close fades the dialog and removes it
 * after 0.2 seconds, or removes it immediately when the view has scaling turned off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using fastJSON;

public class DialogNitroStoreController : AbstractController
{
	
	private DialogNitroStoreView storeView;
	
	
	void  Awake()
	{
		storeView = GetComponent<DialogNitroStoreView>();
		storeView.delBuyNitro1 = new UIEventListener.VoidDelegate(buyNitro1);
		storeView.delBuyNitro2 = new UIEventListener.VoidDelegate(buyNitro2);
		storeView.delBuyNitro3 = new UIEventListener.VoidDelegate(buyNitro3);
		storeView.delClose = new UIEventListener.VoidDelegate(Cancel);
		
		DisableLevelView();
	}

    void BuySuccess(string msg)
    {
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);

        Debug.Log("Buy Success");

    }


	void  buyNitro1(GameObject button)
	{
		EnableLevelView();

        IList<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());

        // Index 0 is the first nitro shop entry, matching labelCountNitro1; BuySuccess is handed
        // to the purchase call and shows its message as a toast.
        BuyInfoModel.Buy(shopInfos[0].BuyInfo, null, BuySuccess, null, false);
		
		Close();
	}
	
	void  buyNitro2(GameObject button)
	{
		EnableLevelView();

        IList<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());

        BuyInfoModel.Buy(shopInfos[1].BuyInfo, null, BuySuccess, null, false);
		
		Close();
	}
	
	void  buyNitro3(GameObject button)
	{
		EnableLevelView();

        IList<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());

        BuyInfoModel.Buy(shopInfos[2].BuyInfo, null, BuySuccess, null, false);
		
		Close();
	}

    void Cancel(GameObject button)
    {
        EnableLevelView();
        Close();
    }

    void CloseWithoutDoAnything(GameObject button)
    {
        EnableLevelView();
        Close();
    }
	
	void  Close()
	{
        if (storeView.ScaleAble)
        {
            storeView.MoveOut();
            Invoke("CloseInvoke", 0.2f);
        }
        else
        {
            CloseInvoke();
        }
		
	}
	
	protected void  CloseInvoke()
	{
		Remove();
	}
	
	public override void  Back(GameObject button)
	{
		// Routes the back action through the close delegate, which Awake set to Cancel.
		storeView.delClose(button);
	}
	
	public void  SetDepth(int depth)
	{
		UIPanel uiPanel = gameObject.GetComponent<UIPanel>();
		uiPanel.depth = depth;
	}
	
}
