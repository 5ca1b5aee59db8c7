// Small working replacement of the touch-controls package's base controller, written from what
// src/CNTouchpad.cs calls: the captured finger, the parent camera, the axis values and the observers.
using System;
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	bool captured;
	Vector2 last;

	/// <summary>The observers of the controller's movement.</summary>
	public event Action<Vector3> ControllerMovedEvent;

	public Vector3 CurrentAxisValues { get; protected set; }

	/// <summary>The camera on this object or the nearest parent.</summary>
	public Camera ParentCamera
	{
		get
		{
			Transform t = transform;
			while (t != null && !t.GetComponent<Camera>())
				t = t.parent;
			return t == null ? null : t.GetComponent<Camera>();
		}
	}

	/// <summary>The first finger on the screen.</summary>
	protected bool IsTouchCaptured(out Touch touch)
	{
		touch = Input.touches.Length > 0 ? Input.touches[0] : new Touch();
		return Input.touches.Length > 0;
	}

	/// <summary>Hands a captured finger that moved to TweakControl; a lifted finger tells the
	/// observers a zero movement. False only for a finger that rests or was just put down.</summary>
	protected bool TweakIfNeeded()
	{
		Touch touch;
		if (!IsTouchCaptured(out touch))
		{
			if (captured)
			{
				captured = false;
				CurrentAxisValues = Vector3.zero;
				OnControllerMoved(Vector3.zero);
			}
			return true;
		}
		bool moved = captured && (touch.position.x != last.x || touch.position.y != last.y);
		captured = true;
		last = touch.position;
		if (moved)
			TweakControl(touch.position);
		return moved;
	}

	protected void OnControllerMoved(Vector3 movement)
	{
		if (ControllerMovedEvent != null)
			ControllerMovedEvent(movement);
	}

	protected abstract void TweakControl(Vector2 touchPosition);
}
