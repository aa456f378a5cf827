using UnityEngine;

/// <summary>
/// Determines the button that opens the themes menu in the ingame settings dialog. Actually empty.
/// </summary>
public class IngameThemesButton : MonoBehaviour
{

}
