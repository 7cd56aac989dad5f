// A stand-in for Simple Waypoint System, an outside Unity asset: a path, and a mover handed one.
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
	}

	public class splineMove : MonoBehaviour
	{
		public PathManager pathContainer;
	}
}
