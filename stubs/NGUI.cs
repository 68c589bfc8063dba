// Stand-in for NGUI's tweens TweenPosition, TweenScale and TweenRotation (outside code): enabling
// one plays it from `from` to `to` over `duration` on scaled time, and it disables itself at the
// end; PlayReverse plays it back.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	float factor;
	int direction = 1;

	public void PlayReverse()
	{
		direction = -1;
		enabled = true;
	}

	void Update()
	{
		// A tween enabled again after it ended plays once more from its start.
		if (direction > 0 && factor >= 1) factor = 0;
		if (direction < 0 && factor <= 0) factor = 1;
		factor = System.Math.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
		Apply(factor);
		if (factor == (direction > 0 ? 1 : 0)) enabled = false;
	}

	protected abstract void Apply(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Apply(float factor) { transform.localScale = from + (to - from) * factor; }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) { transform.localEulerAngles = from + (to - from) * factor; }
}
