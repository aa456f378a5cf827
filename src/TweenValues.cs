using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start (closed) and end (opened) values of one of Tween's animations.
/// </summary>
[Serializable]
public class TweenValuesFloat
{
	public float start;
	public float end;
}

[Serializable]
public class TweenValuesVector2
{
	public Vector2 start;
	public Vector2 end;
}

[Serializable]
public class TweenValuesGraphic
{
	public Graphic target;
	public Color start;
	public Color end;
}
