/*
 * Drives the coin store dialog: Awake binds the view's five button delegates to handlers here and
 * disables the level view, so the view's Start can hand them to its buttons. The three paid
 * buttons each buy one fixed entry of the coin shop list and close the dialog at once. The free
 * button plays a video and leaves the dialog open. Every exit path re-enables the level view
 * before Close, which either fades out and removes the dialog after 0.2 seconds or removes it
 * immediately.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using fastJSON;

public class DialogCoinsStoreController : AbstractController
{
	
	private DialogCoinsStoreView storeView;
	
	
	void  Awake()
	{
		storeView = GetComponent<DialogCoinsStoreView>();
		storeView.delBuyFree = new UIEventListener.VoidDelegate(BuyFree);
		storeView.delBuyCoins1 = new UIEventListener.VoidDelegate(BuyCoins1);
		storeView.delBuyCoins2 = new UIEventListener.VoidDelegate(BuyCoins2);
		storeView.delBuyCoins3 = new UIEventListener.VoidDelegate(BuyCoins3);
		storeView.delClose = new UIEventListener.VoidDelegate(Cancel);
		
		DisableLevelView();
	}

    void BuyFree(GameObject button)
    {
        // The dialog stays open here; OnVideoClosed receives the result, and coins are granted
        // only then.
        PlatformUtil.QX_ShowVideo(OnVideoClosed);
    }
    public void OnVideoClosed(string msg)
    {
        Debug.Log("OnVideoClosed:" + msg);
        // Only the exact string "true" grants coins; any other message grants nothing.
        if (msg.Equals("true"))
        {
            storeView.OnGetCoins();
        }
    }

    void BuySuccess(string msg)
    {
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);

        Debug.Log("Buy Success");

    }

    void BuyCoins1(GameObject button)
    {
        IList<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString());

        // Index 0 ties this button to the first coin shop entry, matching labelCountCoin1 in the
        // view, so the list needs at least three entries for all three buttons.
        BuyInfoModel.Buy(shopInfos[0].BuyInfo, null, BuySuccess, null, false);

        EnableLevelView();
        Close();
    }

    void BuyCoins2(GameObject button)
    {
        IList<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString());

        BuyInfoModel.Buy(shopInfos[1].BuyInfo, null, BuySuccess, null, false);

        EnableLevelView();
        Close();
    }

    void BuyCoins3(GameObject button)
    {
        IList<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString());

        BuyInfoModel.Buy(shopInfos[2].BuyInfo, null, BuySuccess, null, false);

        EnableLevelView();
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
            // The 0.2 second delay matches the fade length set in the view's MoveOut, so the
            // dialog is removed once the tween has run.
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
        // Awake set delClose to Cancel, so Back behaves like the close button.
        storeView.delClose(button);
	}
	
	public void  SetDepth(int depth)
	{
		UIPanel uiPanel = gameObject.GetComponent<UIPanel>();
		uiPanel.depth = depth;
	}
	
}
