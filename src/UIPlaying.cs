/*
 * Drives the in-game HUD. Game code pushes ammo, health, kill, wave, item and rocket state through
 * the public update, refresh and lock methods. Each method stores the value in a field and draws
 * it at once when the widgets exist. show() replays all stored values onto the shown widgets, so
 * values set before the HUD was built or while it was hidden still appear. Update runs a timed
 * slide-in, hold and slide-out sequence for the task hint started by showTaskHint. The radar is
 * shown and hidden together with the HUD through show, hide, enableUpdate and disableUpdate.
 */
using UnityEngine;

public class UIPlaying: UIBase {
	
	public UIPlayingGetter uiGetter;
	
	/// <summary>
	/// Horizontal positions for the task hint: TASK_HIDE_POS lies left of MIN_TASK_SHOW_POS, and
	/// the stop position falls between MIN and MAX depending on name length.
	/// </summary>
	public const float TASK_HIDE_POS = -0.65f;
	public const float MIN_TASK_SHOW_POS = -0.51f;
	public const float MAX_TASK_SHOW_POS = 0f;
	public const int MAX_TASK_NAME_CHAR_COUNT = 28;
	/// <summary>
	/// Times are in seconds: one second to slide in or out, two seconds held in place.
	/// </summary>
	public const float TASK_SHOW_HIDE_TIME = 1f;
	public const float TASK_STAY_TIME = 2f;
	/// <summary>
	/// Each curve maps the elapsed fraction of TASK_SHOW_HIDE_TIME to the blend factor of the
	/// slide.
	/// </summary>
	public AnimationCurve curveTaskShow;
	public AnimationCurve curveTaskHide;
	
	/// <summary>
	/// Last known bar fill fractions, clamped to 0..1, kept so show() can redraw the bars.
	/// </summary>
	private float currentAmmoProgress = 1f;
	private float currentAmmo2Progress = 1f;
	private float currentHealthProgress = 1f;
	
	/// <summary>
	/// Full bar widths in pixels, read from the prefab in onInternalUIInit; a fraction of 1 draws
	/// the full width.
	/// </summary>
	private float ammoProgressMaxWidth;
	private float ammo2ProgressMaxWidth;
	private float healthProgressMaxWidth;
	
	private int handGrenadeNum;
	private int landmineNum;
	private int healthBagNum;
	
	private int killed;
	private int currentWave;
	private int totalWaves;
	
	private bool isSecondMagzineEnabled;
	
	private bool isRocketLocked;
	
	private bool isItemPackHide;
	
	/// <summary>
	/// Current task hint phase and the seconds spent in it; Update advances both and showTaskHint
	/// restarts them.
	/// </summary>
	private TaskHintState taskState = TaskHintState.HIDED;
	
	private float timeFlag;
	/// <summary>
	/// X position where the current hint stops sliding, set by showTaskHint.
	/// </summary>
	private float targetTaskShowPos = 0f;
	
	
	public static UIPlaying instance;
	
	public void Awake () {
		// A second copy only logs a warning and does not replace the registered instance.
		if(UIPlaying.instance!=null&&UIPlaying.instance!=this){
			Debug.LogWarning (UIPlaying.instance.name+" instance should be singleton!");
			return;
		}
		UIPlaying.instance = this;		
	}
	
	public void OnDestroy () {
		if(UIPlaying.instance==this){
			UIPlaying.instance = null;
		}
	}
	
	// Use this for initialization
	public new void Start () {
		base.Start();
		
	}
	
	override public void show(){
		base.show();
		
		// Reapply every stored value, since the update methods may have run before the widgets
		// existed or while the HUD was hidden.
		this.setProgress(this.uiGetter.imgAmmoProgress, this.ammoProgressMaxWidth, this.currentAmmoProgress);
		this.setProgress(this.uiGetter.imgAmmo2Progress, this.ammo2ProgressMaxWidth, this.currentAmmo2Progress);
		this.setProgress(this.uiGetter.imgHealthProgress, this.healthProgressMaxWidth, this.currentHealthProgress);
		
		this.refreshHandGrenadeNum(this.handGrenadeNum);
		this.refreshLandmineNum(this.landmineNum);
		this.refreshHealthBagNum(this.healthBagNum);
		
		// Passing the stored count itself means the kill animations do not replay on show.
		this.updateKilled (this.killed);
		
		this.lockRocketButton(this.isRocketLocked);
		
		this.hideItemPack(this.isItemPackHide);
		
		
		// A totalWaves of zero selects the format without a total; for example, after
		// updateWaves(3, 10) this prints WAVES:3/10.
		if(this.totalWaves==0){
			this.updateWaves(currentWave);
		}
		else{
			this.updateWaves(currentWave, totalWaves);
		}
		
		
		if(this.taskState == TaskHintState.HIDED){
			this.uiGetter.transTaskHint.gameObject.SetActiveRecursively(false);
		}
		
		MonoInstance<Radar>.instance.show();
		
		// Each time the HUD appears, the kill label returns to a fixed scale and both kill
		// overlays are hidden.
		this.uiGetter.txtKilled.transform.localScale = new Vector3(0.7f,1.2f,1f);
		this.uiGetter.imgKillNumBlood.enabled = false;
		this.uiGetter.imgHeadKill.enabled = false;
	}
	
	override public void hide(){
		base.hide();
		
		MonoInstance<Radar>.instance.hide();
	}
	
	override public void enableUpdate(){
		base.enableUpdate ();
		MonoInstance<Radar>.instance.show();
	}
	
	override public void disableUpdate(){
		base.disableUpdate();
		
		MonoInstance<Radar>.instance.hide();
	}
	
	
	override protected void onInternalUIInit(){
		base.onInternalUIInit();
		
		this.ammoProgressMaxWidth = this.uiGetter.imgAmmoProgress.pixelInset.width;
		this.ammo2ProgressMaxWidth = this.uiGetter.imgAmmo2Progress.pixelInset.width;
		this.healthProgressMaxWidth = this.uiGetter.imgHealthProgress.pixelInset.width;
		
		// Layer -1 is below the default layer 0, so the show and hide clips on layer 0 take
		// blending priority over the flash.
		this.uiGetter.imgSceenBlood.animation["ui_screen_blood_flash"].layer = -1;
		this.uiGetter.imgSceenBlood2.animation["ui_screen_blood_flash"].layer = -1;
	}
	
	protected override UnityEngine.MonoBehaviour internalGetUIGetter () {
		return this.uiGetter;
	}
	
	protected override void internalSetUIGetterNull () {
		this.uiGetter = null;
	}
	
	protected override void internalCreateUI () {
		GameObject item = this.creator.createUI(this.transform, this.prefabName);
		if(item!=null){
			this.uiGetter = item.GetComponent<UIPlayingGetter>();
		}
	}
	

	
	/// <summary>
	/// Task hint state machine: SHOWING slides in, STAY holds, HIDING slides out, and HIDED does
	/// nothing. timeFlag restarts at each phase change, so every phase measures only its own time.
	/// </summary>
	private void Update(){
		switch(this.taskState){
		case TaskHintState.SHOWING:
			this.timeFlag+=Time.deltaTime;
			
			// Example: at 0.5 s the show curve is sampled at 0.5 and the result blends between the
			// hidden position and the target.
			this.uiGetter.transTaskHint.position = new Vector3(
				Mathf.Lerp(TASK_HIDE_POS, this.targetTaskShowPos, this.curveTaskShow.Evaluate(this.timeFlag/TASK_SHOW_HIDE_TIME)),0f,0f);;
			if(this.timeFlag>TASK_SHOW_HIDE_TIME){
				this.timeFlag = 0f;
				this.taskState = TaskHintState.STAY;
			}
			break;
		case TaskHintState.STAY:
			this.timeFlag+=Time.deltaTime;
			if(this.timeFlag>TASK_STAY_TIME){
				this.timeFlag = 0f;
				this.taskState = TaskHintState.HIDING;
			}
			break;
		case TaskHintState.HIDING:
			this.timeFlag+=Time.deltaTime;
			this.uiGetter.transTaskHint.position = new Vector3(
				Mathf.Lerp(this.targetTaskShowPos, TASK_HIDE_POS, this.curveTaskHide.Evaluate(this.timeFlag/TASK_SHOW_HIDE_TIME)),0f,0f);;
			if(this.timeFlag>TASK_SHOW_HIDE_TIME){
				this.timeFlag = 0f;
				this.taskState = TaskHintState.HIDED;
				// The hint is deactivated only after it has fully slid out.
				this.uiGetter.transTaskHint.gameObject.SetActiveRecursively(false);
			}
			break;
		}
	}
	
	public void updateMagazine(float count, float toatalCount){
		// Example: 15 of 30 rounds gives 0.5, which halves the bar. With a zero total and a
		// positive count the ratio is infinite, and Clamp01 turns it into a full bar.
		float factor = Mathf.Clamp01(count/toatalCount);
		this.currentAmmoProgress = factor;
		// Before init the value is only stored, and show() draws it later.
		if(this.hasInit){
			this.setProgress(this.uiGetter.imgAmmoProgress, this.ammoProgressMaxWidth, this.currentAmmoProgress);
		}
	}
	
	public void updateSecondMagazine(float count, float toatalCount){
		float factor = Mathf.Clamp01(count/toatalCount);
		this.currentAmmo2Progress = factor;
		if(this.hasInit){
			this.setProgress(this.uiGetter.imgAmmo2Progress, this.ammo2ProgressMaxWidth, this.currentAmmo2Progress);
		}
	}
	
	public void updateHealth(float currentHealth, float totalHealth){
		float factor = Mathf.Clamp01(currentHealth/totalHealth);
		this.currentHealthProgress = factor;
		if(this.hasInit){
			this.setProgress(this.uiGetter.imgHealthProgress, this.healthProgressMaxWidth, this.currentHealthProgress);
		}
	}
	
	private void setProgress(GUITexture img, float maxProgresWidth, float factor){
		// Only the width changes, and x stays fixed, so the bar shrinks toward its left edge.
		img.pixelInset = new Rect(img.pixelInset.x,img.pixelInset.y,maxProgresWidth*factor,img.pixelInset.height);
	}
	
	public void enableSecondMagazine(bool isEnable){
		this.isSecondMagzineEnabled = isEnable;
		// Without widgets only the flag is recorded.
		if(this.uiGetter!=null){
			this.uiGetter.imgAmmo2Progress.enabled = isEnable;
			this.uiGetter.imgAmmo2Back.enabled = isEnable;
		}
	}
	
	public void updateKilled(int count){
		// The counter animation restarts only when the count actually changes, and the stored
		// count is updated even without widgets.
		if(this.killed!=count && this.uiGetter!=null){
			this.uiGetter.txtKilled.animation.Stop();
			this.uiGetter.imgKillNumBlood.animation.Stop();
			this.uiGetter.txtKilled.animation.Play();
			this.uiGetter.imgKillNumBlood.animation.Play();
		}
		this.killed = count;
		//set killed
		if(this.uiGetter!=null){
			this.uiGetter.txtKilled.text = count.ToString();
		}
	}
	
	public void updateWaves(int _currentWave, int _totalWaves){
		this.currentWave = _currentWave;
		this.totalWaves = _totalWaves;
		//set round
		if(this.uiGetter!=null){
			this.uiGetter.txtWaves.text = "WAVES:"+this.currentWave+"/"+this.totalWaves;
		}
	}
	
	/// <summary>
	/// This form leaves any earlier totalWaves in place, so show() may still print the total.
	/// </summary>
	public void updateWaves(int _currentWave){
		this.currentWave = _currentWave;
		//set round
		if(this.uiGetter!=null){
			this.uiGetter.txtWaves.text = "WAVES:"+this.currentWave;
		}
	}
	
	public void refreshHandGrenadeNum(int num){
		this.handGrenadeNum = num;
		if(this.uiGetter!=null){
			// A count of zero or less shows a plus sign in place of a count.
			if(num<=0){
				this.uiGetter.txtHandGrenadeNum.text = "+";
			}
			else{
				this.uiGetter.txtHandGrenadeNum.text = "x"+num;
			}
		}
	}
	
	public void refreshLandmineNum(int num){
		this.landmineNum = num;
		if(this.uiGetter!=null){
			if(num<=0){
				this.uiGetter.txtLandmineNum.text = "+";
			}
			else{
				this.uiGetter.txtLandmineNum.text = "x"+num;
			}
		}
	}
	
	public void refreshHealthBagNum(int num){
		this.healthBagNum = num;
		if(this.uiGetter!=null){
			// The health bag count has no plus-sign case, so zero shows as x0.
			this.uiGetter.txtHealthBagNum.text = "x"+num;
		}
	}
	
	public void flashScreenBlood(){
		// Damage flashes are skipped once the game controller reports the game as over.
		if(this.uiGetter!=null && !MonoInstance<GameStateController>.instance.hasOver){
			this.uiGetter.imgSceenBlood.animation.Play("ui_screen_blood_flash");
			this.uiGetter.imgSceenBlood2.animation.Play("ui_screen_blood_flash");
		}
	}
	
	public void showScreenBlood(){
		if(this.uiGetter!=null){
			this.uiGetter.imgSceenBlood.animation.Play("ui_screen_blood_show");
			this.uiGetter.imgSceenBlood2.animation.Play("ui_screen_blood_show");
		}
	}
	
	public void showHeadKill(){
		if(this.uiGetter!=null){
			this.uiGetter.imgHeadKill.animation.Stop();
			this.uiGetter.imgHeadKill.animation.Play();
		}
	}
	
	public void hideScreenBlood(){
		// The hide clips are played only when the first blood image is enabled.
		if(this.uiGetter!=null && this.uiGetter.imgSceenBlood.enabled){
			this.uiGetter.imgSceenBlood.animation.Play("ui_screen_blood_hide");
			this.uiGetter.imgSceenBlood2.animation.Play("ui_screen_blood_hide");
		}
	}
	
	public void showTaskHint(string taskName){
		if(this.uiGetter!=null){
			this.taskState = TaskHintState.SHOWING;
			this.timeFlag = 0f;
			// The hint is activated at the hidden position so Update can slide it in; calling this
			// mid-sequence restarts it.
			this.uiGetter.transTaskHint.gameObject.SetActiveRecursively(true);
			this.uiGetter.transTaskHint.localPosition = new Vector3(TASK_HIDE_POS, 0f,0f);
			this.uiGetter.txtTaskHint.text = taskName;
			
			// Longer names stop further right. Example: 14 chars gives Lerp(-0.51, 0, 0.5) =
			// -0.255. If uiGetter is null, no hint is started.
			this.targetTaskShowPos = Mathf.Lerp(MIN_TASK_SHOW_POS, MAX_TASK_SHOW_POS, (float)taskName.Length/MAX_TASK_NAME_CHAR_COUNT);
		}
	}
	
	public void lockRocketButton(bool isLock){
		// The state is stored first so show() can reapply it when no widgets exist yet.
		this.isRocketLocked = isLock;
		if(this.uiGetter!=null){
			if(isLock){
				// Locking disables the button and shows the lock icon, and unlocking reverses
				// both.
				this.uiGetter.btRocket.setState(ButtonState.Disable);
				this.uiGetter.imgRocketLock.enabled = true;
			}
			else{
				this.uiGetter.btRocket.setState(ButtonState.Normal);
				this.uiGetter.imgRocketLock.enabled = false;
			}
		}
	}
	
	public void hideItemPack(bool isHide){
		// The flag is stored first so show() can reapply it.
		this.isItemPackHide = isHide;
		if(this.uiGetter!=null){
			if(this.isItemPackHide){
				this.uiGetter.ojItemPack.SetActiveRecursively(false);
			}
			else{
				this.uiGetter.ojItemPack.SetActiveRecursively(true);
			}
		}
	}
	
	public void refreshWaveProgress(int totalCount, int remainCount, int hasCreateCount){
		// Only ever turns the wave progress text off, and only when it is present and currently
		// on.
		if(this.uiGetter!=null && this.uiGetter.txtWaveProgress!=null && this.uiGetter.txtWaveProgress.enabled){
			this.uiGetter.txtWaveProgress.enabled = false;
		}
	}
	
	private void hideAllUIPlaying(){

	}
	
	
}
