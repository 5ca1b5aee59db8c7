using UnityEngine;
/// <summary>
/// Controller used to control an object by a dragging gesture.
/// </summary>
public class CNTouchpad : CNAbstractController
{
	/// <summary>
	/// Hidden in the Inspector but still serialized, so scenes keep the value; change it through
	/// IsAlwaysNormalized.
	/// </summary>
	[SerializeField]
	[HideInInspector]
	bool _isAlwaysNormalized = true;


				#region Managed fields


	/// <summary>
	/// Gets or sets a value indicating whether this
	/// <see cref="CNTouchpad"/> is always normalized.
	/// </summary>
	/// <value><c>true</c> if is always normalized; otherwise, <c>false</c>.</value>
	public bool IsAlwaysNormalized {
		get {
			return _isAlwaysNormalized;
		}
		set {
			_isAlwaysNormalized = value;
		}
	}

	/// <summary>
	/// Used to carry the last touch position.
	/// </summary>
	/// <value>the last touch position.</value>
	public Vector3 PreviousPosition { get; set; }


				#endregion


				#region MonoBehavior


	/// <summary>
	/// Only records where the finger is; TweakControl measures the movement against this stored
	/// point.
	/// </summary>
	protected virtual void Update ()
	{
		// Do nothing if the controller is disabled.
		if (TweakIfNeeded ()) {
			return;
		}

		// Try to get the captured touch, if there is no a captured
		// touch then return.
		Touch touch;
		if (!IsTouchCaptured (out touch)) {
			return;
		}

		// Set the 'PreviousPosition' to the current touch position
		// in world coordinates for the next update calculation.
		PreviousPosition = ParentCamera
			.ScreenToWorldPoint (touch.position);
	}


				#endregion


				#region Protected members


	/// <summary>
	/// Process the captured touch and invokes the
	/// 'OnControllerMoved' event.
	/// </summary>
	/// <param name="touchPosition">Touch position.</param>
	protected override void TweakControl (Vector2 touchPosition)
	{
		// Translate the touch position from screen coordinates
		// to world coordinates.
		Vector3 cameraPoint = ParentCamera
				.ScreenToWorldPoint (touchPosition);

		// Calculate the momentum.
		Vector3 delta = cameraPoint - PreviousPosition;

		// Calcuate normalized momentum if applicable.
		if (IsAlwaysNormalized) {
			// Observers then get direction only; a zero delta stays zero, so a resting finger
			// reports no motion.
			delta.Normalize ();
		}

		// Update the 'CurrentAxisValues' using the momentum.
		CurrentAxisValues = delta;

		// Notify the observers that the controller-object has
		// been moved in the given direction.
		OnControllerMoved (delta);

		// Set the 'PreviousPosition' vector to the current
		// touch position.
		PreviousPosition = cameraPoint;
	}


				#endregion
}
