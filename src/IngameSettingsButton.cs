using UnityEngine;

/// <summary>
/// That just tags the object as the button that opens the ingame settings dialog.
/// </summary>
public class IngameSettingsButton : MonoBehaviour
{

}
