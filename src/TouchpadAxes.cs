using UnityEngine;

/// <summary>
/// Hands the touchpad's movement on as the "xaxis" and "yaxis" floats that Controler and
/// LevelSelection read; a lifted finger reports zero.
/// </summary>
[RequireComponent(typeof(CNTouchpad))]
public class TouchpadAxes : MonoBehaviour
{
	void Awake()
	{
		GetComponent<CNTouchpad>().ControllerMovedEvent += Moved;
	}

	void Moved(Vector3 movement)
	{
		PlayerPrefs.SetFloat("xaxis", movement.x);
		PlayerPrefs.SetFloat("yaxis", movement.y);
	}
}
