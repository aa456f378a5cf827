using UnityEngine;

/// <summary>
/// Makes a cell pulse gently around its normal size; its scale goes back to 1 when removed.
/// </summary>
public class Breath : MonoBehaviour
{
	float time;

	private void Update()
	{
		time += Time.deltaTime;
		var size = 1 + Mathf.Sin(time * 4) * 0.05f;
		transform.localScale = new Vector3(size, size, 1);
	}

	private void OnDestroy()
	{
		transform.localScale = Vector3.one;
	}
}
