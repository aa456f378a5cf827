using System;
using UnityEngine;

/// <summary>
/// A named extra colour of a theme.
/// </summary>
[Serializable]
public class CustomColor
{
	public string name;
	public Color color;
}
