using UnityEngine;

public class Multires : MonoBehaviour 
{
	private float x;
	private float y;
	private SpriteRenderer render;

	void Start () 
	{
		x = 800;
		y = 480;

		float xx = Screen.width;
		float yy = Screen.height;

		Screen.orientation = ScreenOrientation.LandscapeLeft;

		render = gameObject.GetComponent<SpriteRenderer>().GetComponent<Renderer>() as SpriteRenderer;
		Vector3 screenpos = Camera.main.WorldToScreenPoint(render.transform.localScale);

		float xscale = transform.localScale.x;
		float yscale = transform.localScale.y;

		// This scales x by 0.6 times the aspect ratio. At 800x480 that is 0.6 * 1.667 = 1.0, so
		// nothing changes; at 1920x1080 it is 0.6 * 1.778 = 1.067.
		float scaleX = xscale * 480 / 800 * xx / yy;
		float scaleY = yscale * 800 / 480 * xx / yy;
		transform.localScale = new Vector3(scaleX, transform.localScale.y, transform.localScale.z);

		// Position x is scaled by the same factor, so the sprite keeps its place relative to
		// width.
		float posX =  (transform.localPosition.x * 480 / 800) * xx / yy;
		transform.localPosition = new Vector3(posX, transform.localPosition.y, transform.localPosition.z);
	}
}
