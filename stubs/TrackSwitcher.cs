// Stand-in for ZenFulcrum's Track package switcher: says where it was asked to switch.
using UnityEngine;

namespace ZenFulcrum.Track {

	public class TrackSwitcher : MonoBehaviour {
		public int desiredPosition;

		public void Switch () {
			Debug.Log ("TrackSwitcher.Switch " + desiredPosition);
		}
	}
}
