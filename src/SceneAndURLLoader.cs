/*
 * Lets UI buttons load a named scene, turning off the child PauseMenu first, or open a URL.
 */
using UnityEngine;

public class SceneAndURLLoader : MonoBehaviour 
{
	private PauseMenu m_PauseMenu;

	private void Awake()
	{
		m_PauseMenu = GetComponentInChildren<PauseMenu>();
	}

	public void SceneLoad(string sceneName)
	{
		m_PauseMenu.MenuOff();
		Application.LoadLevel(sceneName);
	}

	public void LoadURL(string url)
	{
		Application.OpenURL(url);
	}
}
