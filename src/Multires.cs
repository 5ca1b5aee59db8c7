/*
 * Stretches a sprite's horizontal scale and position to the screen's aspect ratio, relative to an
 * 800x480 design.
 */
using UnityEngine;

public class Multires : MonoBehaviour 
{
	private float referenceWidth;
	private float referenceHeight;
	private SpriteRenderer render;

	void Start () 
	{
		referenceWidth = 800;
		referenceHeight = 480;

		float screenWidth = Screen.width;
		float screenHeight = Screen.height;

		Screen.orientation = ScreenOrientation.LandscapeLeft;

		render = gameObject.GetComponent<SpriteRenderer>();
		Vector3 screenpos = Camera.main.WorldToScreenPoint(render.transform.localScale);

		float xscale = transform.localScale.x;

		// Multiplies by screen aspect over 480/800; on a 1920x1080 screen, x scale 1 becomes 0.6 ×
		// 1.778 ≈ 1.07.
		float scaleX = xscale * referenceHeight / referenceWidth * screenWidth / screenHeight;
		transform.localScale = new Vector3(scaleX, transform.localScale.y, transform.localScale.z);

		float posX =  (transform.localPosition.x * referenceHeight / referenceWidth) * screenWidth / screenHeight;
		transform.localPosition = new Vector3(posX, transform.localPosition.y, transform.localPosition.z);
	}
}
