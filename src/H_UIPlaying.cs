using UnityEngine;

/// <summary>
/// The highway HUD: distance, held speed-ups, health bags and the collect bar, which flashes while
/// full. Values set while the prefab is gone are cached and applied in show().
/// </summary>
public class H_UIPlaying : UIBase
{
	public const string FLASH_ANIM = "ui_collect_progress_flash";

	public H_UIPlayingGetter uiGetter;

	public static H_UIPlaying instance;

	private int healthBagNum;
	private float collectProgress;
	private float collectProgressMaxWidth;

	public void Awake()
	{
		if (instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
			return;
		}
		instance = this;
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
		refreshHealthBagNum(healthBagNum);
		refreshCollectProgress(collectProgress);
	}

	protected override void onInternalUIInit()
	{
		base.onInternalUIInit();
		collectProgressMaxWidth = uiGetter.imgCollectProgress.pixelInset.width;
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
		GameObject oj = creator.createUI(transform, prefabName);
		if (oj != null)
		{
			uiGetter = oj.GetComponent<H_UIPlayingGetter>();
		}
	}

	void Update()
	{
		if (uiGetter != null)
		{
			uiGetter.txtDistance.text = distance2Str((int)H_Taximeter.instance.distance);
			uiGetter.txtSpeedUpNum.text = "x" + H_Car.instance.speedUpCount;
		}
	}

	public void refreshHealthBagNum(int num)
	{
		healthBagNum = num;
		if (uiGetter != null)
		{
			uiGetter.txtHealthBagNum.text = "x" + num;
		}
	}

	/// <summary>
	/// factor 0..1 sets the bar's width; a full bar keeps replaying its flash.
	/// </summary>
	public void refreshCollectProgress(float factor)
	{
		collectProgress = factor;
		if (uiGetter != null)
		{
			GUITexture img = uiGetter.imgCollectProgress;
			img.pixelInset = new Rect(img.pixelInset.x, img.pixelInset.y, collectProgressMaxWidth * factor, img.pixelInset.height);
			if (factor >= 1 && !img.animation.IsPlaying(FLASH_ANIM))
			{
				img.animation.Play(FLASH_ANIM);
			}
		}
	}

	public void stopFlashProgress()
	{
		if (uiGetter != null)
		{
			uiGetter.imgCollectProgress.animation.Stop();
		}
	}

	public static string distance2Str(int d)
	{
		return d + "M";
	}
}
