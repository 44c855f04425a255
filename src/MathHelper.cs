using UnityEngine;

public class MathHelper
{
	/// <summary>
	/// 0 to n-1, each once, in random order.
	/// </summary>
	public static int[] getRandomNoRepeatNums(int n)
	{
		int[] nums = new int[n];
		for (int i = 0; i < n; i++)
		{
			nums[i] = i;
		}
		for (int i = n - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			int tmp = nums[i];
			nums[i] = nums[j];
			nums[j] = tmp;
		}
		return nums;
	}

	/// <summary>
	/// True with probability p, 0 never and 1 always.
	/// </summary>
	public static bool isProbabilityTrue(float p)
	{
		return Random.value < p;
	}

	public static bool isInRect(Rect rect, Vector2 point)
	{
		return rect.Contains(point);
	}
}
