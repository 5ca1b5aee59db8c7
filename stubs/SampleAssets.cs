// Small working replacements of sample-scene scripts and the cross-platform input manager,
// written from what src/ calls.
using System;
using UnityEngine;

/// <summary>A sample scene's pause menu: MenuOff closes it and lets time run again.</summary>
public class PauseMenu : MonoBehaviour
{
	public void MenuOff()
	{
		Time.timeScale = 1f;
		gameObject.SetActive(false);
	}
}

namespace UnityStandardAssets._2D
{
	/// <summary>A 2D character: Move takes it sideways by move (slower crouched), and a jump from
	/// the ground sends it up, to fall back under gravity.</summary>
	public class PlatformerCharacter2D : MonoBehaviour
	{
		public float maxSpeed = 10f, crouchSpeed = 0.36f, jumpSpeed = 8f, gravity = 20f;
		float rise;

		public void Move(float move, bool crouch, bool jump)
		{
			Vector3 p = transform.localPosition;
			if (jump && p.y <= 0f)
				rise = jumpSpeed;
			p.x += move * maxSpeed * (crouch ? crouchSpeed : 1f) * Time.deltaTime;
			p.y = Math.Max(0f, p.y + rise * Time.deltaTime);
			rise = p.y > 0f ? rise - gravity * Time.deltaTime : 0f;
			transform.localPosition = p;
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	/// <summary>Answered from Input.</summary>
	public static class CrossPlatformInputManager
	{
		public static bool GetButtonDown(string name) { return Input.GetButtonDown(name); }
		public static float GetAxis(string name) { return Input.GetAxis(name); }
	}
}
