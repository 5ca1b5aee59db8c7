/*
 * Reloads the currently loaded level asynchronously when this object receives a pointer click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler 
{
    public void OnPointerClick(PointerEventData data)
    {
        Application.LoadLevelAsync(Application.loadedLevelName);
    }

    void Update()
    {
    }
}
