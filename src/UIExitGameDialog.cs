/*
 * Exit confirmation dialog with two layouts. When Platform reports that a small full-screen ad
 * will show, it shows that ad and parents the title and bottom to the first anchors. Otherwise it
 * enables the no-ads frame and uses the second anchors. When the ad closes,
 * onPlatfomFullScreenSmallClosed switches to the no-ads layout if the dialog is still active. OK
 * quits, Cancel returns to the previous UI, and more-games opens the platform's list.
 */
using UnityEngine;

public class UIExitGameDialog : UIDialogBase
{
	public UIExitGameDialogGetter uiGetter;

	public static UIExitGameDialog instance;

	public UIExitGameDialog()
	{
	}

	protected void Awake()
	{
		if (instance != null && instance != this)
		{
			UnityEngine.Debug.LogWarning(instance.name + " instance should be singleton!");
		}
		else
		{
			instance = this;
		}
	}

	protected void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	protected override void internalCreateUI()
	{
		UnityEngine.GameObject obj = this.creator.createUI(base.transform, this.prefabName);
		if (obj != null)
		{
			this.uiGetter = obj.GetComponent<UIExitGameDialogGetter>();
		}
	}

	protected override UnityEngine.MonoBehaviour internalGetUIGetter()
	{
		return this.uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		this.uiGetter = null;
	}

	private void setLocalPosZero(UnityEngine.Transform trans)
	{
		// Snaps x and y to the new parent while keeping the transform's own z.
		trans.localPosition = new UnityEngine.Vector3(0f, 0f, trans.localPosition.z);
	}

	public override void show()
	{
		base.show();
		this.updateView(Platform.willShowFullScreenSamll());
	}

	private void updateView(bool isShowAds)
	{
		if (!isShowAds)
		{
			this.uiGetter.imgNoAdsFrame.enabled = true;
			this.uiGetter.title.parent = this.uiGetter.posTitle2;
			this.setLocalPosZero(this.uiGetter.title);
			this.uiGetter.bottom.parent = this.uiGetter.posBottom2;
			this.setLocalPosZero(this.uiGetter.bottom);
		}
		else
		{
			Platform.showFullScreenSmallExit();
			this.uiGetter.imgNoAdsFrame.enabled = false;
			this.uiGetter.title.parent = this.uiGetter.posTitle1;
			this.setLocalPosZero(this.uiGetter.title);
			this.uiGetter.bottom.parent = this.uiGetter.posBottom1;
			this.setLocalPosZero(this.uiGetter.bottom);
		}
	}

	public override void hide()
	{
		base.hide();
		// Asks Platform to hide the small full-screen ad whichever layout was shown.
		Platform.hideFullScreenSmall();
	}

	public override void onButtonClick(MyButton bt)
	{
		if (bt == this.uiGetter.btOk)
		{
			Platform.quitGame();
			UnityEngine.Application.Quit();
			UnityEngine.Debug.Log("unity quit");
		}
		else if (bt != this.uiGetter.btCancel)
		{
			if (bt == this.uiGetter.btMoregames)
			{
				Platform.showMoreGames();
			}
		}
		else
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
	}

	public void onPlatfomFullScreenSmallClosed()
	{
		UnityEngine.Debug.Log("onPlatfomFullScreenSmallClosed");
		// Skips the layout change when the prefab is not loaded or its object is inactive.
		if ((this.uiGetter != null) && this.uiGetter.gameObject.active)
		{
			this.updateView(false);
		}
	}
}
