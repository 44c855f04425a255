/// <summary>
/// Slides its own transform along x so that chapter index i sits at x = -i, with chapters one unit
/// apart; Start replaces any assigned root with this object's transform. move2last and move2next
/// each refuse while a slide is running or at an end (x near 0, or near -(chapterCount-1), e.g. -3
/// for 4 chapters). Otherwise they record a target one unit away and reset the timer. Update then
/// advances the timer, clamps it at moveTime and sets x from the eased curve, zeroing y and z.
/// showChapter jumps to a chapter without animating.
/// </summary>
public class UIChapterList : MonoInstance<UIChapterList>
{
	public UnityEngine.Transform transformRoot;

	public int chapterCount = 4;

	public float moveTime = 1f;

	private bool isMoving;

	private float startPos;

	private float endPos;

	private float timeFlag;

	public UnityEngine.AnimationCurve curve;

	public UIChapterList()
	{
	}

	private void Start()
	{
		this.transformRoot = base.transform;
	}

	private void Update()
	{
		if (this.isMoving)
		{
			this.timeFlag = this.timeFlag + UnityEngine.Time.deltaTime;
			if (this.timeFlag > this.moveTime)
			{
				this.timeFlag = this.moveTime;
				this.isMoving = false;
			}
			this.transformRoot.position = new UnityEngine.Vector3(UnityEngine.Mathf.Lerp(this.startPos, this.endPos, this.curve.Evaluate(this.timeFlag / this.moveTime)), 0f, 0f);
		}
	}

	public bool move2last()
	{
		if (this.isMoving)
		{
			return false;
		}
		else if (this.transformRoot.position.x > -0.001f)
		{
			return false;
		}
		else
		{
            this.startPos = this.transformRoot.position.x;
            this.endPos = this.startPos + 1f;
			this.isMoving = true;
			this.timeFlag = 0f;
			return true;
		}
	}

	public bool move2next()
	{
		if (this.isMoving)
		{
			return false;
		}
		else if (this.transformRoot.position.x < -(this.chapterCount - 1) + 0.001f)
		{
			return false;
		}
		else
		{
			this.startPos = this.transformRoot.position.x;
			this.endPos = this.startPos - 1f;
			this.isMoving = true;
			this.timeFlag = 0f;
			return true;
		}
	}

	public void showChapter(int index)
	{
		this.transformRoot.position = new UnityEngine.Vector3(-index, 0f, 0f);
	}
}
