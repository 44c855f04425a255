using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Mission complete screen: title, stars, tasks, the free-lottery mark and the run's results. Its
/// result animation plays the star, task and result rows one after another, then counts the
/// results up; onResultAnimStart and onResultAnimEnd mark its start and end. Values set while the
/// prefab is gone are cached and applied in show().
/// </summary>
public class UIGameComplete : UIBase
{
	public delegate void OnResultAnim();

	const float NUM_UPDATE_TIME = 2;

	public static UIGameComplete instance;

	public UIGameCompleteGetter uiGetter;

	public int currentMission;
	public bool willShowFreeLottery;

	public OnResultAnim onResultAnimStart;
	public OnResultAnim onResultAnimEnd;

	AnimationHelper animationHelper;

	int starCount;
	string[] taskNames;
	string[] taskProgress;
	bool[] taskFlags;
	string unlockHint = "";

	int distance;
	int killed;
	int moneyAdd;
	int healthBagAdd;
	int handGrenadeAdd;
	int landmineAdd;

	bool isNumUpdating;
	float timeFlag;

	public void Awake()
	{
		if (instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
			return;
		}
		instance = this;
		animationHelper = new AnimationHelper(null, onRowsAnimEnd);
	}

	public void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	public new void Start()
	{
		base.Start();
	}

	public override void show()
	{
		base.show();
		uiGetter.ojNoUse.SetActiveRecursively(false);
		uiGetter.txtTitle.text = "Mission " + (currentMission + 1);
		setStarCount(starCount);
		refreshTasks(taskNames, taskProgress, taskFlags);
		refreshResultStat(distance, killed, moneyAdd, healthBagAdd, handGrenadeAdd, landmineAdd);
		uiGetter.imgFreeLottery.enabled = willShowFreeLottery;
		showUnlockHint(unlockHint);
	}

	public override void hide()
	{
		base.hide();
		willShowFreeLottery = false;
		unlockHint = "";
	}

	/// <summary>
	/// The result animation: the earned stars' containers, the task rows and the result rows, each
	/// clip after the one before; the count-up follows in Update.
	/// </summary>
	protected override void onShowOver()
	{
		base.onShowOver();
		List<Animation> anims = new List<Animation>();
		for (int i = 0; i < starCount && i < uiGetter.ojStarContainers.Length; i++)
		{
			anims.Add(uiGetter.ojStarContainers[i].animation);
		}
		anims.AddRange(uiGetter.taskAnims);
		anims.AddRange(uiGetter.resultAnims);
		isNumUpdating = false;
		if (onResultAnimStart != null)
		{
			onResultAnimStart();
		}
		animationHelper.playAnimQueue(anims, anims.ConvertAll(anim => anim.clip.name));
	}

	void onRowsAnimEnd()
	{
		timeFlag = 0;
		isNumUpdating = true;
		MonoInstance<AudioController>.instance.play(AudioType.NUM_UP);
	}

	void Update()
	{
		animationHelper.update(Time.deltaTime);
		if (isNumUpdating)
		{
			timeFlag += Time.deltaTime;
			lerpResultNum(timeFlag / NUM_UPDATE_TIME);
			if (timeFlag > NUM_UPDATE_TIME)
			{
				isNumUpdating = false;
				MonoInstance<AudioController>.instance.stop(AudioType.NUM_UP);
				if (onResultAnimEnd != null)
				{
					onResultAnimEnd();
				}
			}
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		uiGetter = null;
	}

	protected override void internalCreateUI()
	{
		GameObject root = creator.createUI(transform, prefabName);
		if (root != null)
		{
			uiGetter = root.GetComponent<UIGameCompleteGetter>();
		}
	}

	public void setStarCount(int count)
	{
		starCount = count;
		if (uiGetter != null)
		{
			for (int i = 0; i < uiGetter.imgStars.Length; i++)
			{
				uiGetter.imgStars[i].enabled = i < count;
				uiGetter.imgStarWaves[i].enabled = i < count;
			}
		}
	}

	/// <summary>
	/// Each task row reads "name progress" with a lit star when done.
	/// </summary>
	public void refreshTasks(string[] names, string[] progress, bool[] flags)
	{
		taskNames = names;
		taskProgress = progress;
		taskFlags = flags;
		if (uiGetter != null && names != null)
		{
			for (int i = 0; i < uiGetter.txtTaskNames.Length && i < names.Length; i++)
			{
				uiGetter.txtTaskNames[i].text = names[i] + " " + progress[i];
				uiGetter.imgTaskStars[i].texture = flags[i] ? uiGetter.texStarEnable : uiGetter.texStarDisable;
			}
		}
	}

	/// <summary>
	/// Stores the values to count up to and shows them at zero.
	/// </summary>
	public void refreshResultStat(int _distance, int _killed, int _moneyAdd, int _healthBagAdd, int _handGrenadeAdd, int _landmineAdd)
	{
		distance = _distance;
		killed = _killed;
		moneyAdd = _moneyAdd;
		healthBagAdd = _healthBagAdd;
		handGrenadeAdd = _handGrenadeAdd;
		landmineAdd = _landmineAdd;
		if (uiGetter != null)
		{
			lerpResultNum(0);
		}
	}

	public void showUnlockHint(string hint)
	{
		unlockHint = hint;
		if (uiGetter != null)
		{
			uiGetter.ojUnlockHint.SetActiveRecursively(!string.IsNullOrEmpty(hint));
			uiGetter.txtUnlockHint.text = hint;
		}
	}

	void lerpResultNum(float t)
	{
		uiGetter.txtDistance.text = H_UIPlaying.distance2Str(lerp(distance, t));
		uiGetter.txtKilled.text = lerp(killed, t).ToString();
		uiGetter.txtMoney.text = "+" + lerp(moneyAdd, t);
		uiGetter.txtHealthBag.text = "x" + lerp(healthBagAdd, t);
		uiGetter.txtHandGrenade.text = "x" + lerp(handGrenadeAdd, t);
		uiGetter.txtLandmine.text = "x" + lerp(landmineAdd, t);
	}

	static int lerp(int to, float t)
	{
		return Mathf.RoundToInt(Mathf.Lerp(0, to, t));
	}
}
