using UnityEngine;

/// <summary>
/// Ignores all the themes and just stays with what they are.
/// </summary>
public class IgnoreTheme : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
