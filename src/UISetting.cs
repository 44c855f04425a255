/*
 * Controls the settings screen. It toggles music and sound, handles the music, sound and
 * sensitivity sliders, switches the highway control scheme and resets progress after a
 * confirmation. showState, a public field not assigned here, decides in showImp which controls are
 * hidden. Changes go into GameData as they happen and are saved to storage when the screen is
 * hidden. The reset confirmation dialog reports its clicks back through onButtonClick, which tells
 * them apart by comparing them with the dialog's own buttons.
 */
using UnityEngine;
using System;

public class UISetting : UIBase
{
	public UISettingGetter uiGetter;
	
	/// <summary>
	/// Tells which context the settings screen is shown for; each value hides the controls that do
	/// not apply to that context.
	/// </summary>
	public enum ShowState
	{
		MENU_SETTING,
		GUNNER_SETTING,
		HIGHWAY_SETTING,
	}
	public ShowState showState;
	
	public static UISetting instance;
	
	protected void  Awake ()
	{
		if (instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
			return;
		}
		
		instance = this;
	}
	
	protected void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
	
	protected override void  onInternalUIInit()
	{
		base.onInternalUIInit();
		
		// All three sliders share one callback, and onSliderUpdate tells them apart by reference.
		uiGetter.sliderMusic.onSlideUpdate = this.onSliderUpdate;
		uiGetter.sliderSound.onSlideUpdate = this.onSliderUpdate;
		uiGetter.silderSensitivity.onSlideUpdate = this.onSliderUpdate;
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
			uiGetter = oj.GetComponent <UISettingGetter>();
		}
	}
	
	public override void  show()
	{
		base.show();

		// Texture index 0 marks on and 1 marks off, so the toggle images match the saved flags on
		// every show.
		setBtSelect(uiGetter.btSound, GameData.isSoundOn, uiGetter.texSelectedList);
		setBtSelect(uiGetter.btMusic, GameData.isMusicOn, uiGetter.texSelectedList);		

		uiGetter.sliderMusic.setProgress(GameData.getNormalizeMusicVolum());
		uiGetter.sliderSound.setProgress(GameData.getNormalizeSoundVolum());
	}
	
	public override void  showImp()
	{
		base.showImp();
		
		// MENU_SETTING leaves the reset button and hides the sensitivity and highway controls.
		// GUNNER_SETTING hides reset and highway but loads the sensitivity value. HIGHWAY_SETTING
		// hides reset and sensitivity and refreshes the control-scheme images.
		if (showState == ShowState.MENU_SETTING)
		{
			uiGetter.silderSensitivity.gameObject.SetActiveRecursively(false);
			uiGetter.ojHighwayCtrl.SetActiveRecursively(false);
		}
		else if (showState == ShowState.GUNNER_SETTING)
		{
			uiGetter.silderSensitivity.setProgress(GameData.getNormalizeGunnerSensitivity());
			uiGetter.btResetData.gameObject.active = false;
			uiGetter.ojHighwayCtrl.SetActiveRecursively(false);
		}
		else if (showState == ShowState.HIGHWAY_SETTING)
		{
			uiGetter.btResetData.gameObject.active = false;
			uiGetter.silderSensitivity.gameObject.SetActiveRecursively(false);
			
			setBtSelect(uiGetter.btCtrlGravity, !GameData.isHighwayButtonCtrl, uiGetter.texGravityCtrlList);
			setBtSelect(uiGetter.btCtrlButton, GameData.isHighwayButtonCtrl, uiGetter.texBtCtrlList);
		}
	}
	
	public override void  hide()
	{
		base.hide();
		
		// Saving on hide persists every toggle and slider change made while the screen was open in
		// a single write when it closes.
		GameData.saveAllData();
	}
	
	public override void  onButtonClick ( MyButton bt  )
	{
		base.onButtonClick(bt);
		
		if (bt == uiGetter.btExit)
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
		
		// audio
		else if (bt == uiGetter.btMusic)
		{			
			GameData.isMusicOn = !GameData.isMusicOn;
			
			setBtSelect(uiGetter.btMusic, GameData.isMusicOn, uiGetter.texSelectedList);	

			if (GameData.isMusicOn)
			{
				MonoInstance<AudioController>.instance.turnOnMusic();
			}
			else
			{
				MonoInstance<AudioController>.instance.turnOffMusic();
			}
		}
		else if (bt == uiGetter.btSound)
		{
			GameData.isSoundOn = !GameData.isSoundOn;
			
			setBtSelect(uiGetter.btSound, GameData.isSoundOn, uiGetter.texSelectedList);
			
			if (GameData.isSoundOn)
			{
				MonoInstance<AudioController>.instance.turnOnSound();
			}
			else
			{
				MonoInstance<AudioController>.instance.turnOffSound();
			}
		}
		
		// reset
		else if (bt == uiGetter.btResetData)
		{
			// The dialog is added to the UI stack and given this method as its callback, so the
			// dialog's OK and Cancel clicks are handled by the branches below.
			UISureDialog.instance.isAddToUIStack = true;
			UISureDialog.instance.showSureDialog("Reset Progress?", onButtonClick, true);
		}
		
		// sure dialog
		else if ( bt == UISureDialog.instance.uiGetter.btOk )
		{
			// Data is reset only on OK; both OK and Cancel then call backToLastUI.
			GameData.resetData();
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
		
		else	if ( bt == UISureDialog.instance.uiGetter.btCancel )
		{
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
		
		// ctrl
		else if (bt == uiGetter.btCtrlGravity)
        {
			// The two control buttons are exclusive: gravity shows as selected when
			// isHighwayButtonCtrl is false and the button scheme when it is true, so both images
			// are refreshed together.
			GameData.isHighwayButtonCtrl = false;
			setBtSelect(uiGetter.btCtrlGravity, !GameData.isHighwayButtonCtrl, uiGetter.texGravityCtrlList);
			setBtSelect(uiGetter.btCtrlButton, GameData.isHighwayButtonCtrl, uiGetter.texBtCtrlList);
		}
		else if (bt == uiGetter.btCtrlButton)
		{
			GameData.isHighwayButtonCtrl = true;
			setBtSelect(uiGetter.btCtrlGravity, !GameData.isHighwayButtonCtrl, uiGetter.texGravityCtrlList);
			setBtSelect(uiGetter.btCtrlButton, GameData.isHighwayButtonCtrl, uiGetter.texBtCtrlList);
		}
		
		
	}
	
	private void  onSliderUpdate ( MySlider slider, float factor  )
	{
		if (slider == uiGetter.sliderMusic)
		{
			// The factor is stored as a rounded percentage while the audio receives the raw value;
			// for example, 0.456 stores 46 and passes 0.456 on.
			GameData.musicVolum = Mathf.RoundToInt(factor * 100);
			MonoInstance<AudioController>.instance.updateMusicVolume(factor);
		}
		else if (slider == uiGetter.sliderSound)
		{
			GameData.soundVolum = Mathf.RoundToInt(factor * 100);
			MonoInstance<AudioController>.instance.updateSoundVolume(factor);
		}
		else if (slider == uiGetter.silderSensitivity)
		{
			GameData.gunnerSensitivity = Mathf.RoundToInt(factor * 100);
		}
	}

	/// <summary>
	/// Picks texList[0] when selected and texList[1] otherwise, so every texture array passed here
	/// needs at least two entries.
	/// </summary>
	private void  setBtSelect ( MyButton bt, bool isSelected, Texture[] texList)
	{
		int texIndex = isSelected ? 0 : 1;
		bt.changeMainTexture(texList[texIndex]);
	}
}
