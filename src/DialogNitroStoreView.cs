/*
 * Shows the nitro store: InitDialog fills amount and price labels from the first three nitro shop
 * entries, and Start attaches to the buttons the delegates the controller assigned in Awake. The
 * controller reads scaleAble through ScaleAble to decide whether closing plays the MoveOut fade or
 * removes the dialog at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogNitroStoreView : AbstractView
{

	private CommonController commonController;
	
	public UITexture mask;
	public GameObject panMain;
	
	public UILabel labelCountNitro1;
	public UILabel labelCountNitro2;
	public UILabel labelCountNitro3;
	
	
	public UIEventListener.VoidDelegate delBuyNitro1;
	public UIEventListener.VoidDelegate delBuyNitro2;
	public UIEventListener.VoidDelegate delBuyNitro3;
    public UIEventListener.VoidDelegate delClose;


    public LabelButtonWidget btnBuyNitro1;
    public LabelButtonWidget btnBuyNitro2;
    public LabelButtonWidget btnBuyNitro3;
    public ImageButtonWidget btnClose;

    private bool scaleAble = true;

	
	public void InitDialog(CommonController commonController)
	{
		this.commonController = commonController;

        // Needs at least three entries, since each index matches one buy button in the controller.
        IList<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());

        labelCountNitro1.text = "x " + shopInfos[0].GoodAmountOrId.ToString();
        labelCountNitro2.text = "x " + shopInfos[1].GoodAmountOrId.ToString();
        labelCountNitro3.text = "x " + shopInfos[2].GoodAmountOrId.ToString();

        // Prices are divided by 100 before formatting; for example, 499 is shown as 4.99.
        btnBuyNitro1.label.text = string.Format(i18n.GetString(496), shopInfos[0].PharseCurrency / 100.0f);
        btnBuyNitro2.label.text = string.Format(i18n.GetString(496), shopInfos[1].PharseCurrency / 100.0f);
        btnBuyNitro3.label.text = string.Format(i18n.GetString(496), shopInfos[2].PharseCurrency / 100.0f); 

        // A slowed or stopped clock would stall the fade, so the dialog is removed at once.
        if (Time.timeScale < 1.0f)
        {
            // Only this flag is cleared; the SwitchScaleWidget on panMain keeps its own setting.
            scaleAble = false;
        }
	}
	
	void  Start()
	{
		btnBuyNitro1.SetDelegate(delBuyNitro1);
		btnBuyNitro2.SetDelegate(delBuyNitro2);
		btnBuyNitro3.SetDelegate(delBuyNitro3);
        btnClose.SetDelegate(delClose);
	}
	
	public void MoveOut()
	{
		panMain.GetComponent<SwitchScaleWidget>().Out();
		// Each call adds a new TweenAlpha that fades the whole dialog from opaque to clear over
		// 0.2 seconds.
		TweenAlpha tween = gameObject.AddComponent<TweenAlpha>();
		tween.from = 1;
		tween.to = 0;
		tween.duration = 0.2f;
		tween.method = UITweener.Method.EaseOut;
	}
	
	public CommonController CommonController
	{
		get {
				return commonController;
		}
	}
	

    public bool ScaleAble
    {
        get
        {
            return scaleAble;
        }
    }
}
