/*
 * Shows one mission button. setStars lights the first starCount star images. setStateView picks
 * the button texture and the visibility of the number and night-mode images from a state: 0 means
 * locked, the gunner mission type gets its own texture, and any other nonzero value gets the
 * highway one.
 */
using UnityEngine;

public class UIChapterMissionItem : MonoBehaviour
{
	public MyButton btMission;

	public UnityEngine.GUITexture[] imgStars;

	public UnityEngine.Texture texLocked;

	public UnityEngine.Texture texGunner;

	public UnityEngine.Texture texHighway;

	public UnityEngine.GUIText txtNum;

	public UnityEngine.GUITexture imgNightMode;

	private int currentViewState;

	public UIChapterMissionItem()
	{
		// Starts at -1 so the first setStateView call with any state other than -1 is applied.
		this.currentViewState = -1;
	}

	public void setStars(int starCount)
	{
		for (int i = 0; i < this.imgStars.Length; i++)
		{
			if (i >= starCount)
			{
				this.imgStars[i].enabled = false;
			}
			else
			{
				this.imgStars[i].enabled = true;
			}
		}
	}

	public void setStateView(int state, bool isNightMode)
	{
		// Because of this early return, a changed isNightMode is not shown while the state stays
		// the same.
		if (this.currentViewState == state)
		{
			return;
		}
		this.currentViewState = state;
		if (state == 0)
		{
			this.btMission.changeMainTexture(this.texLocked);
			for (int i = 0; i < this.imgStars.Length; i++)
			{
				this.imgStars[i].enabled = false;
			}
			this.txtNum.enabled = false;
		}
		else if (state != GameController.MISSION_TYPE_GUNNER)
		{
			this.btMission.changeMainTexture(this.texHighway);
			this.txtNum.enabled = true;
		}
		else
		{
			this.btMission.changeMainTexture(this.texGunner);
			this.txtNum.enabled = true;
		}
		if (state == 0)
		{
			this.imgNightMode.enabled = false;
		}
		else
		{
			this.imgNightMode.enabled = isNightMode;
		}
	}
}
