/*
 * Shows the coin store: InitDialog fills amount and price labels from the first three coin shop
 * entries and starts a one-second timer that refreshes the free reward button. A daily free reward
 * is kept in PlayerPrefs as a day's date and a count of rewards taken. Each claim through
 * OnGetCoins grants 300, 500 or 1000 coins for counts 0, 1 and 2 and then increments the count.
 * UpdateFreeCoins resets the pair when the day changes and highlights the slot matching the count.
 * Once three rewards are taken, UpdateLeftTime disables the free button and shows the time until
 * midnight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DialogCoinsStoreView : AbstractView
{
	private CommonController commonController;
	
	public UITexture mask;
	public GameObject panMain;
	
	public UISprite[] freeSprites;
	public UILabel[] freeLabels;
	
	public UILabel labelGetCoins;
	
	public UILabel labelCountCoin1;
	public UILabel labelCountCoin2;
	public UILabel labelCountCoin3;
	
	
	public UIEventListener.VoidDelegate delBuyFree;
	public UIEventListener.VoidDelegate delBuyCoins1;
	public UIEventListener.VoidDelegate delBuyCoins2;
	public UIEventListener.VoidDelegate delBuyCoins3;
	public UIEventListener.VoidDelegate delClose;


    public LabelButtonWidget btnBuyFree;
	public LabelButtonWidget btnBuyCoins1;
	public LabelButtonWidget btnBuyCoins2;
	public LabelButtonWidget btnBuyCoins3;
    public ImageButtonWidget btnClose;

    private bool scaleAble = true;

    private static string KEY_GETDATE = "key_get_free_coins_date";
    private static string KEY_GETCOUNT = "key_get_free_coins_count";


    public void InitDialog(CommonController commonController)
    {
        this.commonController = commonController;

        IList<ShopInfo> shopInfos = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString());

        labelCountCoin1.text = "x " +shopInfos[0].GoodAmountOrId.ToString();
        labelCountCoin2.text = "x " + shopInfos[1].GoodAmountOrId.ToString();
        labelCountCoin3.text = "x " + shopInfos[2].GoodAmountOrId.ToString();

        // PharseCurrency is divided by 100 into a fractional amount that fills the localized
        // format string 496; for example, 199 becomes 1.99.
        btnBuyCoins1.label.text = string.Format(i18n.GetString(496), shopInfos[0].PharseCurrency / 100.0f); 
        btnBuyCoins2.label.text = string.Format(i18n.GetString(496), shopInfos[1].PharseCurrency / 100.0f); 
        btnBuyCoins3.label.text = string.Format(i18n.GetString(496), shopInfos[2].PharseCurrency / 100.0f); 

        UpdateFreeCoins();

        if (Time.timeScale < 1.0f)
        {
            DisableScale();
        }

        // With no initial delay, UpdateLeftTime runs every second for as long as this component
        // keeps running.
        InvokeRepeating("UpdateLeftTime", 0, 1);
    }

    public static string savedDate
    {
        set { PlayerPrefs.SetString(KEY_GETDATE, value); }
        get  {
            // The null default lets UpdateFreeCoins tell a never-stored date apart from a stored
            // one.
            return PlayerPrefs.GetString(KEY_GETDATE, null); 
         }
    }

    public static int savedCount
    {
        set { PlayerPrefs.SetInt(KEY_GETCOUNT, value); }
        get
        {
            // Returns 0 when nothing was stored, which selects the first free reward.
            return PlayerPrefs.GetInt(KEY_GETCOUNT); 
         }
    }

    public void OnGetCoins()
    {
        switch (savedCount)
        {
            case 0:
                GameSettings.AddCountCoin(300);
                ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), "get 300 coins");
                break;
            case 1:
                GameSettings.AddCountCoin(500);
                ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), "get 500 coins");
                break;
            case 2:
                GameSettings.AddCountCoin(1000);
                ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), "get 1000 coins");
                break;
            // Counts of 3 or more grant nothing but are still incremented below, and
            // UpdateLeftTime keeps the button disabled for those counts.
            default:
                
                break;
        }
        savedCount += 1;
        UpdateFreeCoins();

    }

    public void UpdateFreeCoins()
    {
        string date = savedDate;
        int count = savedCount;
        // Dates are compared as the text of today's date at midnight, so any time on the same day
        // yields the same string.
        string now = DateTime.Now.Date.ToString();

        if (date != null && date.Equals(now))
        {
            // The shown index wraps to the first slot while the stored count stays unchanged.
            if (count > 2)
                count = 0;
        }
        else
        {
            date = savedDate = now;
            count = savedCount = 0;
        }

        for (int i = 0; i < freeSprites.Length; i++)
        {
            // For example, a stored count of 1 highlights the second slot with a black label and
            // shows the other slots plain with white labels.
            if (i == count)
            {
                freeSprites[i].spriteName = "BgShopCurrentReward";
                freeLabels[i].color = Color.black;
            }
            else
            {
                freeSprites[i].spriteName = "BgShopReward";
                freeLabels[i].color = Color.white;
            }
        }

    }

    void UpdateLeftTime()
    {
        if (savedCount >= 3)
        {
            if (DateTime.Now.Date.ToString().Equals(savedDate))
            {
                btnBuyFree.SetDelegate(null);
                int hour = DateTime.Now.Hour;
                int min = DateTime.Now.Minute;
                int sec = (DateTime.Now.Second);
                // Counts down to the end of the day; for example, at 14:30:15 it shows 09:29:44.
                labelGetCoins.text = string.Format("{0:D2}:{1:D2}:{2:D2}", 23-hour, 59-min, 59 - sec );
            }
            else
            {
                // The stored date belongs to an earlier day, so the daily rewards start over.
                savedCount = 0;
                UpdateFreeCoins();
                btnBuyFree.SetDelegate(delBuyFree);
                labelGetCoins.text = "GET COINS";
            }
        }        
        else
        {
            btnBuyFree.SetDelegate(delBuyFree);
            labelGetCoins.text = "GET COINS";
        }
    }

	public void DisableScale()
	{
		panMain.GetComponent<SwitchScaleWidget>().scaleAble = false;
        scaleAble = false;
	}
	
	void  Start()
	{
		// The controller assigns these delegates in its Awake, which runs before this Start, so
		// the buttons receive set handlers.
		btnBuyFree.SetDelegate(delBuyFree);
		btnBuyCoins1.SetDelegate(delBuyCoins1);
		btnBuyCoins2.SetDelegate(delBuyCoins2);
		btnBuyCoins3.SetDelegate(delBuyCoins3);
        btnClose.SetDelegate(delClose);
	}
	
	public void MoveOut()
	{
		panMain.GetComponent<SwitchScaleWidget>().Out();
		// The 0.2 second fade matches the delay the controller waits before removing the dialog.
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
