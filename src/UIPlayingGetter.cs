/*
 * Holds the gameplay HUD's scene references for UIPlaying: action buttons, ammo and health bar
 * images, wave, kill and item count labels, blood overlays, task hint, item pack, rocket lock and
 * kill overlays.
 */
using UnityEngine;

public class UIPlayingGetter:MonoBehaviour {
	
	public MyButton btFire;
	public MyButton btGun;
	public MyButton btRocket;
	public MyButton btPause;
	public MyButton btReload;
	public MyButton btHandGrenade;
	public MyButton btLandmine;
	public MyButton btHealthBag;
	
	/// <summary>
	/// The widths of these bar images at init are taken as the full-bar width.
	/// </summary>
	public GUITexture imgAmmoProgress;
	public GUITexture imgAmmo2Progress;
	public GUITexture imgAmmo2Back;
	public GUITexture imgHealthProgress;
	
	public GUIText txtWaves;
	public GUIText txtKilled;
	
	public GUIText txtHandGrenadeNum;
	public GUIText txtLandmineNum;
	public GUIText txtHealthBagNum;
	
	public GUITexture imgSceenBlood;
	public GUITexture imgSceenBlood2;
	
	/// <summary>
	/// The task hint transform is moved sideways during the slide, while txtTaskHint carries the
	/// name.
	/// </summary>
	public Transform transTaskHint;
	public GUIText txtTaskHint;
	
	public GameObject ojItemPack;
	
	public GUITexture imgRocketLock;
	
	public GUIText txtWaveProgress;
	
	public GUITexture imgKillNumBlood;
	public GUITexture imgHeadKill;
}
