/*
 * Moves a transform sideways at a constant speed between local x of -14 and 14, in a loop. Start
 * first carries it from its initial x to the far edge. Each completion then wraps it to the
 * opposite edge and starts a full crossing. The running tween is kept so that disabling pauses it
 * and enabling resumes it.
 */
using Prime31.ZestKit;
using UnityEngine;

public class CloudAnimator : MonoBehaviour
{
	[SerializeField]
	private float velocity;

	[SerializeField]
	private bool Right;

	private Vector3 pos;

	private ITween<Vector3> lastTween;

	private void Start()
	{
		this.pos = base.transform.localPosition;
		// Duration is distance over speed, so the speed stays constant: from x = 2 moving right
		// with velocity 4, it takes |2 - 14| / 4 = 3 seconds.
		this.lastTween = base.transform.ZKlocalPositionTo(new Vector3((!this.Right) ? -14f : 14f, this.pos.y, this.pos.z), Mathf.Abs(this.pos.x - ((!this.Right) ? -14f : 14f)) / this.velocity, null).setEaseType(EaseType.Linear).setCompletionHandler(delegate(ITween<Vector3> val)
		{
			this.AnimationLoop();
		});
		this.lastTween.start();
	}

	private void OnEnable()
	{
		if (this.lastTween != null)
		{
			this.lastTween.resume();
		}
	}

	private void OnDisable()
	{
		if (this.lastTween != null)
		{
			this.lastTween.pause();
		}
	}

	private void AnimationLoop()
	{
		base.transform.localPosition = new Vector3((!this.Right) ? 14f : -14f, this.pos.y, this.pos.z);
		// A full crossing covers 28 units, from -14 to 14, so each later pass takes 28 / velocity
		// seconds; y and z keep the values read in Start.
		this.lastTween = base.transform.ZKlocalPositionTo(new Vector3((!this.Right) ? -14f : 14f, this.pos.y, this.pos.z), 28f / this.velocity, null).setEaseType(EaseType.Linear).setCompletionHandler(delegate(ITween<Vector3> val)
		{
			this.AnimationLoop();
		});
		this.lastTween.start();
	}
}
