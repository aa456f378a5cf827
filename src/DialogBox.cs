using UnityEngine;

/// <summary>
/// The base class of all dialogs. Does virtually nothing.
/// </summary>
public class DialogBox : MonoBehaviour
{
	
}
