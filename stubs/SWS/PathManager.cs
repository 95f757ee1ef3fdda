// Stand-in for Simple Waypoint System's PathManager: holds the waypoints of a path.
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints { get; set; }
	}
}
