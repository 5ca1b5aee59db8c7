// Plain stand-in for the game engine's UI and event system, not the engine itself: only the
// members the game's scripts call.
using System.Linq;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite overrideSprite;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData
	{
		public Vector2 position;
	}

	/// <summary>Delivers a click (the mouse button released) to the click handlers of the object
	/// under the pointer.</summary>
	public class EventSystem : MonoBehaviour
	{
		void Update()
		{
			RaycastHit hit;
			if (!Input.GetMouseButtonUp(0) || !Camera.main || !Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
				return;
			foreach (IPointerClickHandler h in hit.collider.gameObject.components.OfType<IPointerClickHandler>().ToList())
				h.OnPointerClick(new PointerEventData { position = Input.mousePosition });
		}
	}
}
