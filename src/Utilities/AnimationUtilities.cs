using UnityEngine;

namespace Utilities
{
	public static class AnimationUtilities
	{
		// Moves the object's local position to the target over LocalAnimation.duration
		public static void AnimateLocalPosition(this Transform transform, Vector3 target)
		{
			Restart(transform).toPosition = target;
		}

		// Turns the object's local rotation to the target over LocalAnimation.duration
		public static void AnimateLocalRotation(this Component component, Quaternion target)
		{
			Restart(component).toRotation = target;
		}

		private static LocalAnimation Restart(Component component)
		{
			var animation = component.GetComponent<LocalAnimation>() ?? component.gameObject.AddComponent<LocalAnimation>();
			animation.Restart();
			return animation;
		}
	}
}
