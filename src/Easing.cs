/*
 * Returns a function taking start, end and progress t that eases from start to end; the quadratic
 * curves start slow, end slow, or both.
 */
using System;
using UnityEngine;

/// <summary>
/// Easing functions (start, end, t) → value, as Tween.Evaluate calls them.
/// </summary>
public static class Easing
{
	public enum EasingMethod
	{
		Linear,
		EaseInQuad,
		EaseOutQuad,
		EaseInOutQuad
	}

	public static Func<float, float, float, float> GetEasingFunction(EasingMethod method)
	{
		switch (method)
		{
			case EasingMethod.EaseInQuad:
				return (start, end, t) => start + (end - start) * t * t;
			case EasingMethod.EaseOutQuad:
				return (start, end, t) => start + (end - start) * t * (2 - t);
			case EasingMethod.EaseInOutQuad:
				// Both halves meet at t = 0.5: 2·0.25 = 0.5 and −1 + 3·0.5 = 0.5.
				return (start, end, t) => start + (end - start) * (t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t);
			default:
				// Any other method is linear; Mathf.Lerp clamps t to 0..1.
				return Mathf.Lerp;
		}
	}
}
