using UnityEngine;

/// <summary>
/// Horizontal slider over its track's GUITexture; a drag sets the progress from the touch's place
/// on the track and reports the new 0..1 factor.
/// </summary>
public class MySlider : UIWidget
{
	public delegate void OnSlideUpdate(MySlider slider, float factor);

	public OnSlideUpdate onSlideUpdate;

	public float progress { get; private set; }

	public void setProgress(float factor)
	{
		progress = Mathf.Clamp01(factor);
	}

	private void OnMouseDrag()
	{
		if (isAllIgnoreInput)
		{
			return;
		}
		Rect track = guiTexture.GetScreenRect();
		setProgress((Input.mousePosition.x - track.x) / track.width);
		if (onSlideUpdate != null)
		{
			onSlideUpdate(this, progress);
		}
	}
}
