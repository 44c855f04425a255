/*
 * Pause menu view built on UIBase, kept as a single static instance. internalCreateUI builds the
 * menu from the prefab and keeps its UIPauseGetter, which the base class reads back through
 * internalGetUIGetter and clears through internalSetUIGetterNull. Showing and hiding the menu also
 * shows and hides the platform feature view.
 */
using UnityEngine;

public class UIPause : UIBase {
	
	public UIPauseGetter uiGetter;
	
	public static UIPause instance;
	
	public void Awake () {
		// A second copy only logs a warning and leaves the existing instance registered, so its
		// own OnDestroy will not clear it.
		if(UIPause.instance!=null&&UIPause.instance!=this){
			Debug.LogWarning (UIPause.instance.name+" instance should be singleton!");
			return;
		}
		UIPause.instance = this;		
	}
	
	/// <summary>
	/// Clears the static reference only when this object is the registered instance.
	/// </summary>
	public void OnDestroy () {
		if(UIPause.instance==this){
			UIPause.instance = null;
		}
	}
	
	// Use this for initialization
	public new void Start () {
		base.Start();	
	}
	
	override public void show(){
		base.show();
		// The platform feature view is shown and hidden together with the menu.
		Platform.showFeatureView();
	}
	
	override public void hide(){
		base.hide();
		Platform.hideFeatureView();
	}
	
	override protected void onInternalUIInit(){
		base.onInternalUIInit();
	}
	
	protected override UnityEngine.MonoBehaviour internalGetUIGetter () {
		return this.uiGetter;
	}
	
	protected override void internalSetUIGetterNull () {
		this.uiGetter = null;
	}
	
	protected override void internalCreateUI () {
		// If createUI returns null, uiGetter keeps whatever value it had before.
		GameObject item = this.creator.createUI(this.transform, this.prefabName);
		if(item!=null){
			this.uiGetter = item.GetComponent<UIPauseGetter>();
		}
	}
}
