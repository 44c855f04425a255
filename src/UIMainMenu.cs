/*
 * Controls the main menu: it routes button clicks to other screens or platform calls and runs a
 * short startup sequence each time it is shown. show resets two flags, and Update then advances
 * one stage per frame. The first stage may open the daily bonus, the next starts the endless-mode
 * tutorial hint, and later frames refresh the limited-time offer countdown whenever the remaining
 * time changes. Clicks are ignored, and isReadyAcceptBackButton reports false, until both startup
 * stages have run. A single static instance lets other screens switch to this menu.
 */
using UnityEngine;

public class UIMainMenu : UIBase
{
	public UIMainMenuGetter uiGetter;
	
	private bool hasAutoShowDailyBonus;
	private bool isLimitedTimeOffer;
	private int  remainTimeFlag;
	private bool hasHintTutorial;
	
	public static UIMainMenu instance;
	
	/// <summary>
	/// Keeps the first instance registered; a later duplicate only logs a warning and leaves
	/// instance unchanged.
	/// </summary>
	protected void  Awake ()
	{
		if (instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
			return;
		}
		
		instance = this;
	}
	
	/// <summary>
	/// Clears the static reference only when this object is the registered one, so destroying a
	/// duplicate does not unregister the real menu.
	/// </summary>
	protected void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	protected override MonoBehaviour  internalGetUIGetter()
	{
		return uiGetter;
	}
	
	protected override void  internalSetUIGetterNull()
	{
		uiGetter = null;
	}
	
	protected override void  internalCreateUI()
	{
		GameObject oj = creator.createUI(transform, prefabName);
		if (oj != null)
		{
			uiGetter = oj.GetComponent <UIMainMenuGetter>();
		}
	}
	
	public override void  onButtonClick ( MyButton bt  )
	{
		// 在提示启动教程显示完毕前，button点击失效，逼着他们点击OK
		if (!hasHintTutorial)
		{
			return;
		}
		
		base.onButtonClick(bt);
		
		if (bt == uiGetter.btSetting)
		{
			MonoInstance<UISwitcher>.instance.changeUI(UISetting.instance);
		}
		else if (bt == uiGetter.btEndlessMode)
		{
			if (GameController.isEndlessModeUnlocked())
			{
				MonoInstance<UISwitcher>.instance.changeUI(UIGameMode.instance);
			}
			else
			{
				// When endless mode is locked, the menu shows the hint object and plays its
				// animation instead of switching screens; show hides it again.
				uiGetter.ojEndlessHint.SetActiveRecursively(true);
				uiGetter.ojEndlessHint.animation.Play();
			}
		}
		else if (bt == uiGetter.btStoryMode)
		{
			MonoInstance<UISwitcher>.instance.changeUI(UIChapter.instance);
		}
		else if (bt == uiGetter.btRate)
		{
			Platform.rating();
		}
		else if (bt == uiGetter.btMoreGames)
		{
			Platform.showMoreGames();
		}
		else if (bt == uiGetter.btTimeLimitedOffer)
		{
			MonoInstance<UISwitcher>.instance.changeUI(UILimitedTimeOfferDialog.instance);
		}
	}
	
	public override void enableUpdate()
	{
		base.enableUpdate();
		
		Platform.hideFeatureView();
	}
	
	public override void show()
	{
		base.show();
		
		uiGetter.ojEndlessHint.SetActiveRecursively(false);
		
		// Resetting both flags restarts the Update startup sequence on every show and blocks
		// clicks until that sequence finishes.
		hasAutoShowDailyBonus = false;
		hasHintTutorial = false;
		
		// 没有优惠的隐藏按键和倒计时事件
		if (Platform.getRemainLimitedTime() <= 0)
		{
			uiGetter.btTimeLimitedOffer.gameObject.active = false;
			uiGetter.txtTimeRemain.gameObject.active = false;
			isLimitedTimeOffer = false;
			
			uiGetter.ojSetting_Rate.transform.localPosition = Vector3.zero;
		}
		else
		{
			isLimitedTimeOffer = true;
			uiGetter.ojSetting_Rate.transform.position = Vector3.zero;
			
			uiGetter.txtTimeRemain.text = 
				UILimitedTimeOfferDialog.instance.getRemainTimeStr(Platform.getRemainLimitedTime());
		}
		
		// The remaining time used in Update is never below 0, so -1 never matches it and the first
		// countdown frame always rewrites the text.
		remainTimeFlag = -1;
		
		if (!Platform.hasMainMenuShowFullScreen)
		{
			// The flag lives on Platform, so the small full-screen view appears on the first menu
			// show only, not on later returns to the menu.
			Platform.hasMainMenuShowFullScreen = true;
			Platform.showFullScreenSmall();
		}
	}
	
	public override void showImp()
	{
		base.showImp();
		
		UIHead.instance.hideImp();
	}
	
	public override void hideImp()
	{
		base.hideImp();
		
		UIHead.instance.showImp();
	}
	
	/// <summary>
	/// True only after Update has run both the daily bonus stage and the tutorial stage following
	/// the latest show.
	/// </summary>
	public bool isReadyAcceptBackButton ()
	{
		return hasAutoShowDailyBonus && hasHintTutorial;
	}

	private void Update ()
	{
		// 当菜单首次显示的时候，弹出dailybonus
		if (!hasAutoShowDailyBonus)
		{
			hasAutoShowDailyBonus = true;
			
			// daily bonus只有在进入游戏后第一次显示主菜单时出现
			// 并且每次进入游戏只出现一次
			if (GameData.hasFirstEnterGame && !Platform.hasShowDailyBonus && Platform.canShowDailyBonus())
			{
				Platform.hasShowDailyBonus = true;
				MonoInstance<UISwitcher>.instance.changeUI(UIDailyBonus.instance);
			}
		}
		// 首次弹出dailybonus后，如果开启了无尽模式，hint下模式按键闪烁
		else if (!hasHintTutorial)
		{
			// This stage runs on the frame after the daily bonus stage, so clicks work no sooner
			// than the second Update after show.
			hasHintTutorial = true;
			
			if (GameController.isEndlessModeUnlocked())
			{
				MonoInstance<TutorialController>.instance.onMainMenuShowAndEnlessHint();
			}
		}
		// 更新限时优惠的倒计时
		else if (isLimitedTimeOffer)
		{
			int remainTime = Platform.getRemainLimitedTime();
			
			// When the offer expires while the menu is open, its button and text are hidden and
			// the countdown stops. The zero value still falls through, so the text is set one last
			// time.
			if  (remainTime <= 0)
			{
				remainTime = 0;
				uiGetter.btTimeLimitedOffer.gameObject.active = false;
				uiGetter.txtTimeRemain.gameObject.active = false;
				uiGetter.ojSetting_Rate.transform.localPosition = Vector3.zero;
				isLimitedTimeOffer = false;
			}

			// The text is rewritten only when the value changes; for example, several frames that
			// all return 42 set the text once.
			if (remainTimeFlag != remainTime)
			{
				uiGetter.txtTimeRemain.text = 
					UILimitedTimeOfferDialog.instance.getRemainTimeStr(remainTime);
				remainTimeFlag = remainTime;
			}
		}
	}
	
	/// <summary>
	/// The null check is needed because uiGetter is null before the UI is created and after it is
	/// cleared.
	/// </summary>
	public void  refreshTxtTime ( string str  )
	{
		if (uiGetter != null)
		{
			uiGetter.txtTimeRemain.text = str;
		}
	}
}
