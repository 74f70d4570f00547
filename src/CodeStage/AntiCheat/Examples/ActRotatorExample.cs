using UnityEngine;

namespace CodeStage.AntiCheat.Examples
{
	// Rotates object around Y axis with given speed
	// Usage:
	// - attach this script to any game object
	// - in the inspector set rotation speed
	[AddComponentMenu("")]
	public class ActRotatorExample :MonoBehaviour
	{
		/// <summary>
		/// Speed is in degrees per second, because it is scaled by frame time: 5 gives one full
		/// turn in 72 seconds.
		/// </summary>
		[Range(1f, 100f)]
		public float speed = 5;

		void Update()
		{
			transform.Rotate(0, speed*Time.deltaTime, 0);
		}
	}
}
