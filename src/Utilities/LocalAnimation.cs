using UnityEngine;

namespace Utilities
{
	/// <summary>
	/// Moves and turns its object's local position and rotation to the targets, frame by frame,
	/// ending exactly on them after duration seconds.
	/// </summary>
	public class LocalAnimation : MonoBehaviour
	{
		public const float duration = 0.5f;
		public Vector3 fromPosition;
		public Vector3 toPosition;
		public Quaternion fromRotation;
		public Quaternion toRotation;
		public float time = duration;

		// Starts again from where the object is now; a finished animation holds it there
		public void Restart()
		{
			if (time >= duration)
			{
				toPosition = transform.localPosition;
				toRotation = transform.localRotation;
			}
			fromPosition = transform.localPosition;
			fromRotation = transform.localRotation;
			time = 0f;
		}

		void Update()
		{
			if (time >= duration)
			{
				return;
			}
			time += Time.deltaTime;
			float t = time / duration;
			transform.localPosition = t < 1f ? Vector3.Lerp(fromPosition, toPosition, t) : toPosition;
			transform.localRotation = t < 1f ? Quaternion.Lerp(fromRotation, toRotation, t) : toRotation;
		}
	}
}
