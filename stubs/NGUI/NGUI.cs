// Replacement for NGUI, which can't be had here: widgets that hold what they show, the frame time,
// the spring step and the reusable list cell, with only the members that the project calls.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
	public Font trueTypeFont;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public static class RealTime
{
	public static float deltaTime
	{
		get { return Engine.frameTime; }
	}
}

public static class NGUIMath
{
	/// <summary>
	/// A step from `from` toward `to`: the part of the way left after deltaTime decays as
	/// exp(-strength * deltaTime), so two half frames go as far as one whole frame.
	/// </summary>
	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return from + (to - from) * (1f - (float)Math.Exp(-strength * deltaTime));
	}
}

public interface IReuseCellData
{
}

public class UIReuseScrollViewCell : MonoBehaviour
{
	public virtual void UpdateData(IReuseCellData CellData)
	{
	}
}
