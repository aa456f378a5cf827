using UnityEngine;

/// <summary>
/// The base class of the displayers: Display is called every frame.
/// </summary>
public abstract class Displayer : MonoBehaviour
{
	public abstract void Display();

	private void Update()
	{
		Display();
	}
}
