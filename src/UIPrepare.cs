/// <summary>
/// Pre-mission screen that caches task texts, the tasks-visible flag and the night-vision flag, so
/// callers can set them before its prefab exists. Each setter stores the value and applies it only
/// when uiGetter is set, and show reapplies all three and titles the screen "Mission N" from the
/// career level plus one. refreshTasks fills one entry per task text field, so names and conditions
/// must hold at least that many entries; a null names array leaves the texts unchanged. Turning
/// night vision on shows its group and hides the play button, and turning it off does the reverse.
/// isTaskEnable starts true, so tasks show unless disabled.
/// </summary>
public class UIPrepare : UIBase
{
	public UIPrepareGetter uiGetter;

	private bool isTaskEnable = true;

	private string[] taskNames;

	private string[] taskConditions;

	public bool isShowNightVision;

	public static UIPrepare instance;

	public UIPrepare()
	{
	}

	public void Awake()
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

	public void OnDestroy()
	{
		// A rejected duplicate leaves the static reference to the first.
		if (instance == this)
		{
			instance = null;
		}
	}

	public void Start()
	{
		base.Start();
	}

	public override void show()
	{
		base.show();
		this.enableTasksView(this.isTaskEnable);
		this.refreshTasks(this.taskNames, this.taskConditions);
		this.uiGetter.txtTitle.text = "Mission " + (GameController.getCareerLevel() + 1);
		this.enableNightVision(this.isShowNightVision);
	}

	public override void hide()
	{
		base.hide();
	}

	protected override void internalCreateUI()
	{
		UnityEngine.GameObject obj = this.creator.createUI(base.transform, this.prefabName);
		if (obj != null)
		{
			this.uiGetter = obj.GetComponent<UIPrepareGetter>();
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

	protected override void onInternalUIInit()
	{
		base.onInternalUIInit();
	}

	public void refreshTasks(string[] names, string[] conditions)
	{
		this.taskNames = names;
		this.taskConditions = conditions;
		if ((this.uiGetter != null) && (names != null))
		{
			for (int i = 0; i < this.uiGetter.txtTaskNames.Length; i++)
			{
				this.uiGetter.txtTaskNames[i].text = names[i];
				this.uiGetter.txtTaskConditions[i].text = conditions[i];
			}
		}
	}

	public void enableNightVision(bool isEnable)
	{
		this.isShowNightVision = isEnable;
		if (this.uiGetter != null)
		{
			if (!this.isShowNightVision)
			{
				this.uiGetter.ojNightVision.SetActiveRecursively(false);
				this.uiGetter.btPlay.gameObject.active = true;
			}
			else
			{
				this.uiGetter.ojNightVision.SetActiveRecursively(true);
				this.uiGetter.btPlay.gameObject.active = false;
			}
		}
	}

	public void enableTasksView(bool isEnabled)
	{
		this.isTaskEnable = isEnabled;
		if (this.uiGetter != null)
		{
			this.uiGetter.ojTasks.SetActiveRecursively(this.isTaskEnable);
		}
	}
}
