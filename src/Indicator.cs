using UnityEngine;

/// <summary>The busy indicator shown while a purchase waits for the store.</summary>
public class Indicator : MonoBehaviour
{
	public static Indicator instance;

	private void Awake()
	{
		instance = this;
	}

	public void SetIndicator(bool bOn)
	{
		gameObject.SetActive(bOn);
	}
}
