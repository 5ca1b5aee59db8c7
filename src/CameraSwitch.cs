/*
 * Cycles which of an assigned set of objects is active, showing the active one's name in a UI
 * Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{

    public GameObject[] objects;           // Assign in the inspector
	public Text text;

    private int m_CurrentActiveObject;

	private void OnEnable()
	{
		text.text = objects[m_CurrentActiveObject].name;
	}

	public void NextCamera()
	{
		// Wraps past the last index: with three objects, index 2 steps to 0.
		int nextactiveObject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

		for(int i = 0; i < objects.Length; i++)
		{
			objects[i].SetActive(i == nextactiveObject);
		}

		m_CurrentActiveObject = nextactiveObject;
		text.text = objects[m_CurrentActiveObject].name;
	}
}
