// Stand-in for Unity's Standard Assets SmoothFollow camera: holds what the camera follows.
using UnityEngine;

namespace UnityStandardAssets.Utility {

	/// <summary>
	/// This stub never moves the camera, unlike Unity's SmoothFollow, which follows target each
	/// LateUpdate.
	/// </summary>
	public class SmoothFollow : MonoBehaviour {
		public Transform target;
		public float distance;
		public float height;
	}
}
