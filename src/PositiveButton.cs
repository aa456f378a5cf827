using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Positive/Neutral buttons. Stores no extra information about the button.
/// </summary>
public class PositiveButton : Button
{

}
