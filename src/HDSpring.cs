using UnityEngine;

[AddComponentMenu("HDSpring")]
public class HDSpring : MonoBehaviour
{
	public static HDSpring current;

	public Vector3 target = Vector3.zero;

	public float strength = 10f;

	public HDSpring.OnFinished onFinished;

	private Transform mTrans;

	public HDSpring()
	{
	}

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
		float deltaTime = RealTime.deltaTime;
		bool flag = false;
		Vector3 vector = NGUIMath.SpringLerp(this.mTrans.localPosition, this.target, this.strength, deltaTime);
		// Snap once within 0.1 units (squared distance 0.01), then disable so Update stops and the
		// callback fires only once.
		if ((vector - this.target).sqrMagnitude < 0.01f)
		{
			vector = this.target;
			base.enabled = false;
			flag = true;
		}
		this.mTrans.localPosition = vector;
		if (!flag)
		{
			return;
		}
		if (this.onFinished != null)
		{
			// Set only during the callback so the handler can tell which spring finished.
			HDSpring.current = this;
			this.onFinished();
			HDSpring.current = null;
		}
	}

	public static HDSpring Begin(GameObject go, Vector3 pos, float strength)
	{
		HDSpring hDSpring = go.GetComponent<HDSpring>();
		if (hDSpring == null)
		{
			hDSpring = go.AddComponent<HDSpring>();
		}
		hDSpring.target = pos;
		hDSpring.strength = strength;
		// Clears any earlier callback; assign onFinished after Begin returns.
		hDSpring.onFinished = null;
		hDSpring.enabled = true;
		return hDSpring;
	}

	public delegate void OnFinished();
}
