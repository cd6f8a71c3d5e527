/*
 * Moves a transform's local position toward a target each frame using NGUI spring interpolation,
 * snapping to the target and disabling itself once within 0.1 units before invoking the finish
 * callback. Begin reuses or adds the component and resets its target, strength and callback.
 */
using UnityEngine;

[AddComponentMenu("HDSpring")]
public class HDSpring : MonoBehaviour
{
	public static HDSpring current;

	public Vector3 target = Vector3.zero;

	public float strength = 10f;

	public OnFinished onFinished;

	private Transform mTrans;

	private void Start()
	{
		this.mTrans = base.transform;
	}

	private void Update()
	{
		this.AdvanceTowardsPosition();
	}

	protected virtual void AdvanceTowardsPosition()
	{
		bool finished = false;
		Vector3 position = NGUIMath.SpringLerp(this.mTrans.localPosition, this.target, this.strength, RealTime.deltaTime);
		if ((position - this.target).sqrMagnitude < 0.01f)
		{
			position = this.target;
			base.enabled = false;
			finished = true;
		}
		this.mTrans.localPosition = position;
		if (!finished)
		{
			return;
		}
		if (this.onFinished != null)
		{
			// current is set only while the callback runs, so a handler can tell which spring
			// finished.
			current = this;
			this.onFinished();
			current = null;
		}
	}

	public static HDSpring Begin(GameObject go, Vector3 pos, float strength)
	{
		HDSpring spring = go.GetComponent<HDSpring>();
		if (spring == null)
		{
			spring = go.AddComponent<HDSpring>();
		}
		spring.target = pos;
		spring.strength = strength;
		spring.onFinished = null;
		spring.enabled = true;
		return spring;
	}

	public delegate void OnFinished();
}
