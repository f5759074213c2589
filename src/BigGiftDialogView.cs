/*
 * Sets up a gift dialog: InitDialog hooks the cancel button to the caller's close delegate, looks
 * up a ShopInfo record by ID and keeps the parent panel for the getters.
 */
using UnityEngine;

public class BigGiftDialogView : AbstractView
{
    private CommonController commonController;
    public LabelButtonWidget btnCancel;
    public LabelButtonWidget btnConfirm;
    public AudioClip soundObtain;
	private ShopInfo mGiftInfo;

	private GameObject parentPanel;

	public BigGiftDialogView()
    {
       
    }

    public void InitDialog(int shopInfoID, UIEventListener.VoidDelegate delClose, GameObject parentPanel)
    {
        btnCancel.SetDelegate(delClose);
		// Indexes the shared ShopInfo table by shopInfoID, so CurrentGiftInfo and GetParentPanel
		// return null until InitDialog runs.
		mGiftInfo = NorbeRio.Gateway.Game.Data.ShopInfoData.datas [shopInfoID];
		this.parentPanel = parentPanel;
		btnConfirm.SetLabel (3);
    }

	public ShopInfo CurrentGiftInfo
	{
		get{ return mGiftInfo; }
	}

	public GameObject GetParentPanel()
	{
		return parentPanel;
	}
}
