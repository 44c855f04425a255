using UnityEngine;

/// <summary>
/// Text widget over the GUIText it sits on.
/// </summary>
public class MyText : UIWidget
{
	public string text
	{
		get { return guiText.text; }
		set { guiText.text = value; }
	}

	public void setAlpha(float alpha)
	{
		Color c = guiText.color;
		guiText.color = new Color(c.r, c.g, c.b, alpha);
	}
}
