using UnityEngine;

/// <summary>
/// An AnimationCurve sampled at count even steps over 0..1, so reading it is a table lookup.
/// </summary>
public class MyCurve
{
	private float[] samples;

	private bool isClamp;

	public MyCurve(AnimationCurve curve, int count, bool _isClamp)
	{
		isClamp = _isClamp;
		samples = new float[count];
		for (int i = 0; i < count; i++)
		{
			samples[i] = curve.Evaluate((float)i / (count - 1));
		}
	}
}
