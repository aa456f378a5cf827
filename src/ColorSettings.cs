using System;
using UnityEngine;

/// <summary>
/// One theme. Custom colours are looked up by name by ThemedUIElement's Custom colour type.
/// </summary>
[Serializable]
public class ColorSettings
{
	public string name;
	public Color primaryColor;
	public Color secondaryColor;
	public Color backgroundColor;
	public Color disabledColor;
	public Color fontColor;
	public TMPro.TMP_FontAsset font;
	public CustomColor[] colors;
}
