using UnityEngine;

/// <summary>
/// A pickup's hint at a screen position (0..1 fractions): its count on its GUIText, its type's
/// texture on its GUITexture. It either stays a moment where it is or flies to a HUD target, then
/// destroys itself.
/// </summary>
public class UIBonusHint : MonoBehaviour
{
	/// <summary>
	/// Textures indexed by BonusType.
	/// </summary>
	public Texture[] texBonusList;
	public float showTime = 1;
	public float flyTime = 0.8f;

	Vector3 fromPos;
	Vector3 targetPos;
	float timeFlag;
	bool isFlying;

	public void setAddCount(int count)
	{
		guiText.text = "+" + count;
	}

	public void setAddPercent(int percent)
	{
		guiText.text = "+" + percent + "%";
	}

	public void setBonusType(BonusType type)
	{
		if (texBonusList != null && (int)type < texBonusList.Length)
		{
			guiTexture.texture = texBonusList[(int)type];
		}
	}

	public void playAnim()
	{
		Invoke("destroySelf", showTime);
	}

	public float playAnim(Vector3 target)
	{
		fromPos = transform.position;
		targetPos = target;
		timeFlag = 0;
		isFlying = true;
		return flyTime;
	}

	void Update()
	{
		if (isFlying)
		{
			timeFlag += Time.deltaTime;
			transform.position = Vector3.Lerp(fromPos, targetPos, timeFlag / flyTime);
			if (timeFlag >= flyTime)
			{
				destroySelf();
			}
		}
	}

	void destroySelf()
	{
		Destroy(gameObject);
	}
}
