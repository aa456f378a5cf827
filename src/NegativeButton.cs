using UnityEngine;

/// <summary>
/// Negative/Backing buttons. Stores no extra information about the button/
/// </summary>
public class NegativeButton : MonoBehaviour
{

}
