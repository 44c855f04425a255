using UnityEngine;

/// <summary>
/// The camera rig behind the car: a fly-by when a run starts, and back to its place after Save Me.
/// </summary>
public class H_CameraController : MonoInstance<H_CameraController>
{
	public string featureAnimName = "camera_feature";

	Vector3 originPos;

	void Awake()
	{
		base.Awake();
		originPos = transform.localPosition;
	}

	public void showFeature()
	{
		animation.Play(featureAnimName);
	}

	public void backToOrigin()
	{
		animation.Stop();
		transform.localPosition = originPos;
	}
}
