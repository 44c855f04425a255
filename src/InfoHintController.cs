using UnityEngine;

/// <summary>
/// Shows a line of text on its GUIText for a while.
/// </summary>
public class InfoHintController : MonoInstance<InfoHintController>
{
	private float remainTime;

	public void showTxt(string text, float time)
	{
		guiText.text = text;
		guiText.enabled = true;
		remainTime = time;
	}

	private void Update()
	{
		if (guiText.enabled)
		{
			remainTime -= Time.deltaTime;
			if (remainTime <= 0)
			{
				guiText.enabled = false;
			}
		}
	}
}
