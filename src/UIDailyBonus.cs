/*
 * Daily bonus screen. On show it reads the current bonus day from Platform, maps it to one of five
 * slots, rearranges the day containers and shows the reward. A claim click adds that reward to
 * money, saves and disables the button. The static instance keeps the first awakened copy, and
 * later copies only log a warning.
 */
using UnityEngine;

public class UIDailyBonus : UIBase
{
	public UIDailyBonusGetter uiGetter;

	private int dailyBonusDay;

	private int dailyBonusIndex;

	private int[] bonusDailyAddList;

	public static UIDailyBonus instance;

	public UIDailyBonus()
	{
		this.bonusDailyAddList = new int[] { 100, 200, 300, 400, 1000 };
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
		base.internalCreateUI();
		UnityEngine.GameObject obj = this.creator.createUI(base.transform, this.prefabName);
		if (obj != null)
		{
			this.uiGetter = obj.GetComponent<UIDailyBonusGetter>();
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

	public override void onButtonClick(MyButton bt)
	{
		base.onButtonClick(bt);
		MonoInstance<UISwitcher>.instance.backToLastUI();
		MonoInstance<AudioController>.instance.play(AudioType.GET_MONEY);
		// Uses the index set by the last show, so show must run before a click; day 7 still pays
		// the fifth entry.
		GameData.money = GameData.money + GameController.dailyBonusMoneyList[this.dailyBonusIndex];
		UIHead.instance.refreshMoney(GameData.money);
		GameData.saveAllData();
		bt.setState(ButtonState.Disable);
	}

	public override void show()
	{
		base.show();
		this.dailyBonusDay = Platform.getDailyBonusDay();
		Platform.flurryEvent_onDailyBonus(this.dailyBonusDay);
		// Day 1 maps to index 0, and days past 5 clamp to index 4, so day 8 gives 4.
		this.dailyBonusIndex = this.dailyBonusDay - 1;
		if (this.dailyBonusIndex > 4)
		{
			this.dailyBonusIndex = 4;
		}
		// Earlier slots take their own container with the claimed texture, and the current slot
		// takes currentBonusContainer. A later slot i takes container i-1, so only entries 0-3 of
		// the container, image and text lists are used. For example, index 2 puts containers 0 and
		// 1 in slots 0 and 1, the current container in slot 2, and containers 2 and 3 in slots 3
		// and 4.
		for (int i = 0; i < 5; i++)
		{
			if (i < this.dailyBonusIndex)
			{
				this.setBonusDayPos(this.uiGetter.posList[i], this.uiGetter.bonusContainerList[i]);
				this.uiGetter.imgDayList[i].texture = this.uiGetter.claimedDayTexture;
				this.uiGetter.txtDaylList[i].enabled = false;
			}
			else if (i != this.dailyBonusIndex)
			{
				this.setBonusDayPos(this.uiGetter.posList[i], this.uiGetter.bonusContainerList[i - 1]);
				this.uiGetter.imgDayList[i - 1].texture = this.uiGetter.unclaimedDayTexture;
				this.uiGetter.txtDaylList[i - 1].text = "Day" + (i + 1);
			}
			else
			{
				this.setBonusDayPos(this.uiGetter.posList[i], this.uiGetter.currentBonusContainer);
				this.uiGetter.txtCurrentDay.text = "Day" + this.dailyBonusDay;
			}
		}
		UIHead.instance.hideImp();
		// Each call to show adds one rotate-table turn.
		GameData.remainRotateTableCount++;
		this.uiGetter.txtCurrentMoneyAdd.text = GameController.dailyBonusMoneyList[this.dailyBonusIndex].ToString();
		// The flag is set before the ad call, so the small full-screen ad shows at most once while
		// the flag stays set.
		if (!Platform.hasMainMenuShowFullScreen)
		{
			Platform.hasMainMenuShowFullScreen = true;
			Platform.showFullScreenSmall();
		}
	}

	private void setBonusDayPos(UnityEngine.Transform posHolder, UnityEngine.GameObject ojDayContanier)
	{
		ojDayContanier.transform.parent = posHolder;
		ojDayContanier.transform.localPosition = UnityEngine.Vector3.zero;
	}
}
