// Stand-in for the ad network, which can't be reached here: an ad plays until the viewer closes
// it, and its result comes then, after ShowAd has returned.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public enum ADProducts
	{
		DontCare,
	}

	private Action<bool> m_ResultCallback;

	/// <summary>Starts an ad and returns true, or returns false while another is playing.</summary>
	public bool ShowAd(ADProducts product, Action<bool> callback)
	{
		if (m_ResultCallback != null)
		{
			return false;
		}
		m_ResultCallback = callback;
		return true;
	}

	/// <summary>The viewer closes the ad; finished tells whether it was watched to the end.</summary>
	public void CloseAd(bool finished)
	{
		Action<bool> callback = m_ResultCallback;
		m_ResultCallback = null;
		callback(finished);
	}
}
